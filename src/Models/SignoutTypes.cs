/*
 * Lists the kinds of signout transaction, each tagged with a DataAnnotations Display name that
 * serves as its readable label.
 */
using System.ComponentModel.DataAnnotations;

namespace HelperLibrary.Models
{
    public enum SignoutTypes
    {
        /// <summary>
        /// None has the value 0, which is the enum default, and its label is a selection prompt.
        /// </summary>
        [Display(Name = "Select Type")]
        None,
        [Display(Name = "Signout")]
        Signout,
        [Display(Name = "Return")]
        Return,
        [Display(Name = "Delivery")]
        Delivery,
        [Display(Name = "Inventory Count")]
        Inventory,
        [Display(Name = "Transfer Out")]
        TransferOut,
        [Display(Name = "Transfer In")]
        TransferIn,
    }
}
