/*
 * A crew lead's list of crew members, each wrapping a user with a ProRate and a lead flag;
 * CrewMembers starts empty rather than null.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace HelperLibrary.Models
{
    public class CrewListModel
    {
        public int Id { get; set; }
        public string CrewLeadId { get; set; }
        public List<CrewMemberModel> CrewMembers { get; set; } = new List<CrewMemberModel>();
    }

    public class CrewMemberModel
    {
        public int Id { get; set; }
        public UserModel crewMember { get; set; }
        public decimal ProRate { get; set; }
        public bool IsLead { get; set; }
    }
}
