/*
 * Groups herbicide balances, keyed by an int, with the parameters of the signout query.
 */
using System.Collections.Generic;

namespace HelperLibrary.Models;

public class SignoutData
{
    public Dictionary<int, HerbicideBalanceModel> HerbicideBalanceDictionary { get; set; }
    public HerbicideSignoutParameters HerbicideSignoutParameters { get; set; }
}
