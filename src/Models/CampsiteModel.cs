/*
 * Describes a campsite with its category ids and archive flag. Users are assigned to it through
 * CampsiteUserAssignment rows, each linking one CampsiteId to one UserId string.
 */
using System.Collections.Generic;

namespace HelperLibrary.Models
{
    public class CampsiteModel
    {
		public int Id { get; set; }
        public int CheckfrontCategoryId { get; set; }
        public string CampsiteName { get; set; }
        public bool IsFirstComeFirstServeCategory { get; set; }
		public int RelatedCampsiteCategoryId { get; set; }
		public bool Archived { get; set; }
        public List<CampsiteUserAssignment> CampsiteUserAssignments { get; set; }
	}

    public class CampsiteUserAssignment
    {
        public int Id { get; set; }
        public int CampsiteId { get; set; }
        public string UserId { get; set; }
    }
}
