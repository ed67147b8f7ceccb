// Stand-in for the company's web service, which can't be had here: everything it serves is held
// in memory by this store, filled from seed.json at start.
using System.Reflection;
using System.Text.Json;
using HelperLibrary.Models;

/// <summary>
/// One generic table per record type, keyed by the record's int Id, plus the user accounts,
/// their passwords and the issued tokens.
/// </summary>
public class Store
{
    private readonly Dictionary<Type, object> _tables = new();
    private readonly Dictionary<Type, int> _lastIds = new();

    public List<UserModel> Users { get; } = new();
    public Dictionary<string, string> Passwords { get; } = new();
    public Dictionary<string, string> Tokens { get; } = new();
    public Dictionary<int, Dictionary<string, string>> ApplicationFiles { get; } = new();
    public Seed Seed { get; }

    public Store(Seed seed)
    {
        Seed = seed;
        var admin = AddUser(seed.Admin.FirstName, seed.Admin.LastName, seed.Admin.EmailAddress, seed.Admin.Password);
        admin.Roles = seed.Roles.Where(r => seed.Admin.Roles.Contains(r.Value)).ToDictionary(r => r.Key, r => r.Value);
        seed.WorkItems.ForEach(item => Add(item));
        seed.Campsites.ForEach(campsite => Add(campsite));
        seed.JobApplications.ForEach(application => ApplicationFiles[Add(application.Application).Id] = application.Files);

        // Two-week pay periods, the last of them holding today.
        var start = DateTime.Today.AddDays(-((DateTime.Today - new DateTime(2024, 1, 1)).Days % 14) - 14 * 12);
        for (var i = 0; i < 13; i++)
        {
            Add(new PayPeriodModel { StartDate = start.AddDays(14 * i), EndDate = start.AddDays(14 * i + 13) });
        }
    }

    public static Seed LoadSeed() =>
        JsonSerializer.Deserialize<Seed>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "seed.json")),
            new JsonSerializerOptions(JsonSerializerOptions.Web) { ReadCommentHandling = JsonCommentHandling.Skip });

    public List<T> All<T>()
    {
        if (!_tables.TryGetValue(typeof(T), out var table))
        {
            _tables[typeof(T)] = table = new List<T>();
        }
        return (List<T>)table;
    }

    /// <summary>
    /// The next id of that record type, counted apart from every other type.
    /// </summary>
    public int NextId<T>() => _lastIds[typeof(T)] = _lastIds.GetValueOrDefault(typeof(T)) + 1;

    public T Add<T>(T item)
    {
        IdProperty(typeof(T)).SetValue(item, NextId<T>());
        All<T>().Add(item);
        return item;
    }

    /// <summary>
    /// Gives the items that have no id yet (Id 0) the next ids of their type.
    /// </summary>
    public void Number<T>(IEnumerable<T> items)
    {
        foreach (var item in items.Where(x => IdOf(x) == 0))
        {
            IdProperty(typeof(T)).SetValue(item, NextId<T>());
        }
    }

    public T Find<T>(int id) => All<T>().FirstOrDefault(x => IdOf(x) == id);

    /// <summary>
    /// Puts the item in place of the stored record with its id, after handing that record to
    /// keepFromStored, if given, to copy onto the item what the edit doesn't send.
    /// </summary>
    public bool Replace<T>(T item, Action<T> keepFromStored = null)
    {
        var table = All<T>();
        var index = table.FindIndex(x => IdOf(x) == IdOf(item));
        if (index < 0)
        {
            return false;
        }
        keepFromStored?.Invoke(table[index]);
        table[index] = item;
        return true;
    }

    public bool Remove<T>(int id) => All<T>().RemoveAll(x => IdOf(x) == id) > 0;

    public static bool IsArchived(object item) => item.GetType().GetProperty("Archived")?.GetValue(item) is true;

    public UserModel AddUser(string firstName, string lastName, string email, string password)
    {
        var user = new UserModel { Id = Guid.NewGuid().ToString(), FirstName = firstName, LastName = lastName, EmailAddress = email, CreatedDate = DateTime.Now, Enabled = true };
        Users.Add(user);
        Passwords[user.Id] = password;
        return user;
    }

    public UserModel FindUser(string id) => Users.FirstOrDefault(u => u.Id == id);

    public UserModel FindUserByEmail(string email) =>
        Users.FirstOrDefault(u => string.Equals(u.EmailAddress, email, StringComparison.OrdinalIgnoreCase));

    private static int IdOf(object item) => (int)IdProperty(item.GetType()).GetValue(item);

    private static PropertyInfo IdProperty(Type type) => type.GetProperty("Id");
}

/// <summary>
/// What seed.json holds: what the library never creates itself.
/// </summary>
public class Seed
{
    public SeedAccount Admin { get; set; }
    public Dictionary<string, string> Roles { get; set; }
    public List<BillingUnit> BillingUnits { get; set; }
    public List<WorkItemModel> WorkItems { get; set; }
    public List<CampsiteModel> Campsites { get; set; }
    public List<CheckListItemModel> CheckListItems { get; set; }
    /// <summary>
    /// The bookings of each booking-service category.
    /// </summary>
    public Dictionary<int, List<BookingItem>> Bookings { get; set; }
    public List<SeedApplication> JobApplications { get; set; }
}

/// <summary>
/// A job application with the text of each of its files, by file type.
/// </summary>
public class SeedApplication
{
    public CampSiteJobApplication Application { get; set; }
    public Dictionary<string, string> Files { get; set; }
}

public class SeedAccount
{
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string EmailAddress { get; set; }
    public string Password { get; set; }
    public List<string> Roles { get; set; }
}
