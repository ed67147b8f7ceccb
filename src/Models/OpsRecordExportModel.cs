/*
 * A flat row for exporting one ops record. Unlike OpsRecordModel, it holds names instead of ids,
 * the date as text and the pests as one string, with the morning and afternoon weather readings
 * side by side.
 */
using System.Xml.Serialization;

namespace HelperLibrary.Models;

public class OpsRecordExportModel
{
    public string Client_Name { get; set; }
    public string Block_Name { get; set; }
    public string Applicator_Certificate { get; set; }
    /// <summary>
    /// This is text, not DateTime, so nothing here parses or checks the date.
    /// </summary>
    public string Date { get; set; }
    public decimal Area_Treated { get; set; }
    public string Product_Name_PCP { get; set; }
    public decimal Product_Litres { get; set; }
    public string Adjuvant_Name_PCP { get; set; }
    public decimal Adjuvant_Litres { get; set; }
    public decimal Application_Rate { get; set; }
    public string Method_Name { get; set; }
    public string Purpose_Name { get; set; }
    public string Pests_Controlled { get; set; }
    public decimal Wind_Speed_Am { get; set; }
    /// <summary>
    /// The wind directions stay as the Directions enum rather than text.
    /// </summary>
    public Directions Wind_Direction_Am { get; set; }
    public decimal Temp_Am { get; set; }
    public decimal Humidity_Am { get; set; }
    public decimal Wind_Speed_Pm { get; set; }
    public Directions Wind_Direction_Pm { get; set; }
    public decimal Temp_Pm { get; set; }
    public decimal Humidity_Pm { get; set; }
    public string Notes { get; set; }

}
