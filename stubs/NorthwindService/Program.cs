// Replacement for the web project's DomainServiceNorthwind, which is not in this repository: Northwind's categories,
// products, orders and order details over SQLite, under the address the app's WebDomainClient calls.
using System.Text.Json;
using Microsoft.Data.Sqlite;

NorthwindService.Create(args).Run();

public static class NorthwindService
{
    /// <summary>
    /// Each entity type with its query and its table.
    /// </summary>
    private static readonly (string Entity, string Query, string Table)[] EntitySets =
    [
        ("Category", "GetCategories", "Categories"),
        ("Product", "GetProducts", "Products"),
        ("Order", "GetOrders", "Orders"),
        ("Order_Detail", "GetOrder_Details", "Order Details"),
    ];

    /// <summary>
    /// The service on the --urls given, over the SQLite file --Database (northwind.db when not given), which is made
    /// from northwind.sql when missing.
    /// </summary>
    public static WebApplication Create(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        // Members keep the entities' data member names.
        builder.Services.ConfigureHttpJsonOptions(options => options.SerializerOptions.PropertyNamingPolicy = null);
        var app = builder.Build();
        var database = app.Configuration["Database"] ?? "northwind.db";
        var connectionString = new SqliteConnectionStringBuilder { DataSource = database }.ToString();
        if (!File.Exists(database))
        {
            using var connection = Open(connectionString);
            Command(connection, File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "northwind.sql"))).ExecuteNonQuery();
        }
        var service = app.MapGroup("/TreeViewDNDWithRia-Web-DomainServiceNorthwind.svc");
        foreach (var set in EntitySets)
        {
            service.MapGet("/" + set.Query, () => Results.Json(new { RootResults = Rows(connectionString, set.Table) }));
        }
        service.MapPost("/SubmitChanges", (JsonElement[] changeSet) => Submit(connectionString, changeSet));
        return app;
    }

    /// <summary>
    /// The table's rows, each column under its name; a BIT column as true or false.
    /// </summary>
    private static List<Dictionary<string, object>> Rows(string connectionString, string table)
    {
        using var connection = Open(connectionString);
        using var reader = Command(connection, $"SELECT * FROM \"{table}\"").ExecuteReader();
        var rows = new List<Dictionary<string, object>>();
        while (reader.Read())
        {
            rows.Add(Enumerable.Range(0, reader.FieldCount).ToDictionary(
                reader.GetName,
                i => reader.IsDBNull(i) ? null : reader.GetDataTypeName(i) == "BIT" ? reader.GetBoolean(i) : reader.GetValue(i)));
        }
        return rows;
    }

    /// <summary>
    /// Applies each entry's update, the entity's columns by its key, in one transaction: an entry that can't be
    /// applied throws, so nothing is stored and the answer is an HTTP error.
    /// </summary>
    private static IResult Submit(string connectionString, JsonElement[] changeSet)
    {
        using var connection = Open(connectionString);
        using var transaction = connection.BeginTransaction();
        foreach (var entry in changeSet)
        {
            var entity = entry.GetProperty("Entity");
            // The entity's type is its JSON type hint, "Name:#Namespace".
            var type = entity.GetProperty("__type").GetString().Split(':')[0];
            var table = EntitySets.Single(set => set.Entity == type).Table;
            if (entry.GetProperty("Operation").GetString() != "Update")
            {
                throw new InvalidOperationException($"Only updates are applied, not {entry.GetProperty("Operation")} of {type}.");
            }
            var columns = new List<(string Name, bool Key)>();
            var tableInfo = Command(connection, "SELECT name, pk FROM pragma_table_info($table)");
            tableInfo.Parameters.AddWithValue("$table", table);
            using (var reader = tableInfo.ExecuteReader())
            {
                while (reader.Read())
                {
                    columns.Add((reader.GetString(0), reader.GetInt32(1) > 0));
                }
            }
            columns.RemoveAll(column => !entity.TryGetProperty(column.Name, out _));
            var update = Command(connection, $"UPDATE \"{table}\" SET {Assignments(columns.Where(c => !c.Key), ", ")} WHERE {Assignments(columns.Where(c => c.Key), " AND ")}");
            foreach (var column in columns)
            {
                update.Parameters.AddWithValue("$" + column.Name, Value(entity.GetProperty(column.Name)));
            }
            if (update.ExecuteNonQuery() != 1)
            {
                throw new InvalidOperationException($"No {type} has the key of {entity}.");
            }
        }
        transaction.Commit();
        return Results.Json(changeSet);
    }

    private static string Assignments(IEnumerable<(string Name, bool Key)> columns, string separator)
    {
        return string.Join(separator, columns.Select(column => $"\"{column.Name}\" = ${column.Name}"));
    }

    private static object Value(JsonElement value)
    {
        return value.ValueKind switch
        {
            JsonValueKind.String => value.GetString(),
            JsonValueKind.Number => value.TryGetInt64(out var integer) ? integer : value.GetDouble(),
            JsonValueKind.True => 1,
            JsonValueKind.False => 0,
            _ => DBNull.Value,
        };
    }

    private static SqliteConnection Open(string connectionString)
    {
        var connection = new SqliteConnection(connectionString);
        connection.Open();
        return connection;
    }

    private static SqliteCommand Command(SqliteConnection connection, string sql)
    {
        var command = connection.CreateCommand();
        command.CommandText = sql;
        return command;
    }
}
