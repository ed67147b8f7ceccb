/*
 * A herbicide product record; product name, PCP number and active ingredient are required, plus an
 * archive flag.
 */
using System.ComponentModel.DataAnnotations;

namespace HelperLibrary.Models
{
    public class HerbicideModel
    {
		public int Id { get; set; }
		[Required]
		public string Product { get; set; }
		[Required]
		public int PCPnumber { get; set; }
		[Required]
		public string ActiveIngredient { get; set; }
		public bool Archived { get; set; }
	}
}
