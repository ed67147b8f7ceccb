/*
 * Holds one certificate for the user in UserId; validation requires the certificate type, number
 * and expiry date.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace HelperLibrary.Models
{
    public class CertificateModel
    {
        public int Id { get; set; }
        public string UserId { get; set; }
        [Required]
        public string CertificateType { get; set; }
        [Required]
        public string CertificateNumber { get; set; }
        [Required]
        public DateTime ExpiryDate { get; set; }
        public bool Archived { get; set; }
    }
}
