/*
 * Names a certificate type; CertType is required and labelled "Certificate Type".
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace HelperLibrary.Models
{
    public class CertificateTypeModel
    {
        public int Id { get; set; }
        [Required]
        [Display(Name = "Certificate Type")]
        public string CertType { get; set; }
		public bool Archived { get; set; }
	}
}
