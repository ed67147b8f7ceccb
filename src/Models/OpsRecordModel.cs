/*
 * A validated form model for one ops record: client, worksite, applicator, product and adjuvant
 * amounts, area, method, purpose, AM and PM weather, pests and notes. Data annotations enforce the
 * selections and the AM readings. Column attributes fix the decimal precision in the database, and
 * name strings sit beside the ids.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace HelperLibrary.Models;

public class OpsRecordModel
{
    public int Id { get; set; }
    public DateTime Date { get; set; }
    /// <summary>
    /// RegularExpressionAttribute must match the whole text of the value, so this pattern accepts
    /// only positive integers. An unselected 0 gives "Select Client", while 12 passes, and the same
    /// holds for every id below that uses this pattern.
    /// </summary>
    [Required]
    [RegularExpression("^([1-9][0-9]*)$", ErrorMessage = "Select Client")]
    public int ClientId { get; set; }
    /// <summary>
    /// [Required] on a string fails for null, empty or whitespace-only text.
    /// </summary>
    [Required(ErrorMessage = "Select Applicator")]
    public string UserId { get; set; }
    [Required]
    [RegularExpression("^([1-9][0-9]*)$", ErrorMessage = "Select Worksite Type")]
    public int BlockTypeId { get; set; }
    [Required]
    [RegularExpression("^[1-9][0-9]*$", ErrorMessage = "Select Worksite")]
    public int BlockId { get; set; }
    [Required]
    [RegularExpression("^[1-9][0-9]*$", ErrorMessage = "Select Product")]
    public int ProductId { get; set; }
    /// <summary>
    /// decimal(18,4) keeps four decimal places in the database column.
    /// </summary>
    [Column(TypeName = "decimal(18,4)")]
    [Required]
    [RegularExpression("^(?=.*[1-9])(0*[1-9][0-9]*)?(0*[.,][0-9]*)?$", ErrorMessage = "Product Litres must be greater than 0")]
    public decimal ProductLitres { get; set; }
    /// <summary>
    /// The adjuvant fields have no validation, so 0 is accepted for both.
    /// </summary>
    public int AdjuvantId { get; set; }
    [Column(TypeName = "decimal(18,4)")]
    public decimal AdjuvantLitres { get; set; }
    [Column(TypeName = "decimal(18,4)")]
    [Required]
    [RegularExpression("^(?=.*[1-9])(0*[1-9][0-9]*)?(0*[.,][0-9]*)?$", ErrorMessage = "Area treated must be greater than 0")]
    public decimal AreaTreated { get; set; }
    [Column(TypeName = "decimal(18,4)")]
    public decimal Rate { get; set; }
    [Required]
    [RegularExpression("^[1-9][0-9]*$", ErrorMessage = "Select Method")]
    public int MethodId { get; set; }
    /// <summary>
    /// This field has only [Required], which a decimal always meets, so a wind speed of 0 passes.
    /// </summary>
    [Column(TypeName = "decimal(18,2)")]
    [Required(ErrorMessage = "Wind Speed is required")]
    public decimal WindSpeedAm { get; set; }
    [Required]
    [RegularExpression("^(?!0).*$", ErrorMessage = "Wind direction is required")]
    public Directions WindDirAm { get; set; }
    [Column(TypeName = "decimal(18,2)")]
    [Required]
    [RegularExpression("^(?=.*[1-9])(0*[1-9][0-9]*)?(0*[.,][0-9]*)?", ErrorMessage = "Temperature must be above 0")]
    public decimal TempAm { get; set; }
    [Column(TypeName = "decimal(18,2)")]
    [Required]
    [RegularExpression("^(?=.*[1-9])(0*[1-9][0-9]*)?(0*[.,][0-9]*)?$", ErrorMessage = "Humidity must be above 0")]
    public decimal HumAm { get; set; }
    /// <summary>
    /// The PM readings have no validation, so they can stay at their defaults.
    /// </summary>
    [Column(TypeName = "decimal(18,2)")]
    public decimal WindSpeedPm { get; set; }
    public Directions WindDirPm { get; set; }
    [Column(TypeName = "decimal(18,2)")]
    public decimal TempPm { get; set; }
    [Column(TypeName = "decimal(18,2)")]
    public decimal HumPm { get; set; }
    [Required]
    [RegularExpression("^[1-9][0-9]*$", ErrorMessage = "Select Purpose")]
    public int PurposeId { get; set; }
    public bool Archived { get; set; }
    public int TimesheetId { get; set; }

    /// <summary>
    /// These names are kept apart from the ids above, and nothing in this class keeps them
    /// matching.
    /// </summary>
    public string ClientName { get; set; }
    public string UserName { get; set; }
    public string BlockName { get; set; }
    public string ProductName { get; set; }
    public string AdjuvantName { get; set; }
    public string PurposeName { get; set; }
    public string MethodName { get; set; }
    public string Notes { get; set; }
    /// <summary>
    /// [Required] only checks for null. The initializer makes the list non-null by default, so an
    /// empty pest list still passes.
    /// </summary>
    [Required]
    public List<OpsPestModel> SelectedPests { get; set; } = new List<OpsPestModel>();

}
