// Stand-in for the UA user-accounts REST service, which can't be had here. It is not that
// service: an in-memory ASP.NET Core minimal API that answers only the calls the library makes
// (../shared/jobs.md), computing every answer from what it was sent, under "data".
// Start it with: dotnet run --project stubs/UaServer --urls http://127.0.0.1:5080
using System.Security.Cryptography;
using System.Text.Json.Nodes;

UaServer.Create(args).Run();

public static class UaServer
{
    public static WebApplication Create(string[] args)
    {
        var app = WebApplication.Create(args);
        var gate = new SemaphoreSlim(1);
        app.Use(async (context, next) =>
        {
            await gate.WaitAsync();
            try { await next(); } finally { gate.Release(); }
        });

        int lastId = 0;
        var users = new Dictionary<int, JsonObject>();
        var grants = new Dictionary<int, List<JsonObject>>();
        var catalogue = new List<JsonObject>();
        var packages = new Dictionary<int, JsonObject>();
        var packageGrants = new Dictionary<int, List<JsonObject>>();
        var purchases = new Dictionary<string, JsonObject>();
        var merges = new Dictionary<int, (int Source, int Dest)>();
        var licenses = new Dictionary<int, JsonObject>();
        var licensePackages = new Dictionary<int, List<int>>();
        var codes = new Dictionary<string, JsonObject>();

        IResult Data(JsonNode? data) => Results.Json(new JsonObject { ["data"] = data });
        IResult NotFound() => Results.NotFound();
        void Copy(JsonObject? from, JsonObject to)
        {
            foreach (var (key, value) in from ?? new JsonObject())
                if (key != "id" && key != "permissions") to[key] = value?.DeepClone();
        }
        JsonArray Copies(IEnumerable<JsonObject> list) => new(list.Select(o => o.DeepClone()).ToArray());
        JsonArray Names(IEnumerable<JsonObject> list) => new(list.Select(g => g["name"]!.DeepClone()).ToArray());
        List<JsonObject> Grant(List<JsonObject> to, JsonObject? body)
        {
            var added = new List<JsonObject>();
            foreach (var p in body?["permissions"]?.AsArray() ?? new JsonArray())
            {
                var grant = new JsonObject { ["id"] = ++lastId, ["name"] = p?["name"]?.DeepClone(),
                    ["permission_type"] = p?["permission_type"]?.DeepClone(), ["expiration_at"] = p?["expiration_at"]?.DeepClone() };
                to.Add(grant);
                added.Add(grant);
            }
            return added;
        }
        JsonObject UserView(int id)
        {
            var user = (JsonObject)users[id].DeepClone();
            user["permissions"] = Copies(grants[id]);
            return user;
        }
        JsonObject UserId(int id) => new() { ["user_id"] = id };
        JsonObject LicenseId(int id) => new() { ["site_license_id"] = id };
        int AvailableUnits(int licenseId) => (licenses[licenseId]["redemption_limit"]?.GetValue<int>() ?? 0)
            - codes.Values.Where(c => (int)c["site_license_id"]! == licenseId).Sum(c => c["usage"]!.AsArray().Count);
        JsonObject CodeView(JsonObject code)
        {
            var view = (JsonObject)code.DeepClone();
            view["available_units"] = AvailableUnits((int)code["site_license_id"]!);
            return view;
        }
        IResult SetUser(JsonObject body, bool suspended)
        {
            int id = (int?)body["id"] ?? 0;
            if (!users.ContainsKey(id)) return NotFound();
            users[id]["suspended"] = suspended;
            users[id]["suspension_reason"] = body["suspension_reason"]?.DeepClone();
            return Data(UserId(id));
        }
        IResult SetCode(string code, bool active)
        {
            if (!codes.TryGetValue(code, out var found)) return NotFound();
            found["active"] = active;
            return Data(new JsonObject { ["site_license_id"] = found["site_license_id"]!.DeepClone(), ["code"] = code, ["active"] = active });
        }
        IResult SetLicense(int id, bool active, JsonObject? body)
        {
            if (!licenses.TryGetValue(id, out var license)) return NotFound();
            license["active"] = active;
            license["deactivation_reason"] = body?["deactivation_reason"]?.DeepClone();
            return Data(LicenseId(id));
        }

        // users
        app.MapGet("/api/v3/users/{id:int}", (int id) => users.ContainsKey(id) ? Data(UserView(id)) : NotFound());
        app.MapPost("/api/v3/users/generate", (JsonObject body) =>
        {
            int id = ++lastId;
            users[id] = new JsonObject { ["id"] = id, ["suspended"] = false };
            Copy(body, users[id]);
            grants[id] = new List<JsonObject>();
            Grant(grants[id], body);
            return Data(UserId(id));
        });
        app.MapMethods("/api/v3/users/{id:int}", new[] { "PATCH" }, (int id, JsonObject body) =>
        {
            if (!users.ContainsKey(id)) return NotFound();
            Copy(body, users[id]);
            return Data(UserId(id));
        });
        app.MapMethods("/api/v3/users/suspend", new[] { "PATCH" }, (JsonObject body) => SetUser(body, true));
        app.MapMethods("/api/v3/users/reinstate", new[] { "PATCH" }, (JsonObject body) => SetUser(body, false));
        app.MapPost("/api/v3/users/search", (JsonObject body) =>
        {
            var first = body["q"]?["first_name_in"]?.AsArray().Select(n => (string?)n).ToList() ?? new();
            var last = body["q"]?["last_name_in"]?.AsArray().Select(n => (string?)n).ToList() ?? new();
            var found = users.Keys.Where(id => first.Contains((string?)users[id]["first_name"]) && last.Contains((string?)users[id]["last_name"]));
            return Data(new JsonArray(found.Select(id => (JsonNode)UserView(id)).ToArray()));
        });
        app.MapPut("/api/v3/users/{username}/reset_password", (string username) =>
            users.Values.Any(u => (string?)u["username"] == username)
                ? Data(new JsonObject { ["token"] = Convert.ToHexString(RandomNumberGenerator.GetBytes(16)) })
                : NotFound());

        // permissions, granted to users and packages
        app.MapPost("/api/v3/permissions", (JsonObject body) => Data(new JsonObject { ["permissions"] = Names(Grant(catalogue, body)) }));
        app.MapGet("/api/v3/permissions", () => Data(Copies(catalogue)));
        app.MapPost("/api/v3/users/{id:int}/permissions", (int id, JsonObject body) =>
        {
            if (!users.ContainsKey(id)) return NotFound();
            var added = Grant(grants[id], body);
            return Data(new JsonObject { ["user_id"] = id, ["permissions"] = Names(added) });
        });
        app.MapGet("/api/v3/users/{id:int}/permissions", (int id) =>
            users.ContainsKey(id) ? Data(Copies(grants[id])) : NotFound());
        app.MapMethods("/api/v3/users/{userId:int}/grants/{grantId:int}/revoke", new[] { "PATCH" }, (int userId, int grantId) =>
        {
            var grant = grants.GetValueOrDefault(userId)?.FirstOrDefault(g => (int)g["id"]! == grantId);
            if (grant == null) return NotFound();
            grants[userId].Remove(grant);
            return Data(new JsonObject { ["grantId"] = grantId });
        });
        app.MapPost("/api/v3/packages/{id:int}/permissions", (int id, JsonObject body) =>
        {
            if (!packages.ContainsKey(id)) return NotFound();
            var added = Grant(packageGrants[id], body);
            return Data(new JsonObject { ["package_id"] = id, ["permissions"] = Names(added) });
        });
        app.MapGet("/api/v3/packages/{id:int}/permissions", (int id) =>
            packages.ContainsKey(id) ? Data(Copies(packageGrants[id])) : NotFound());

        // packages
        app.MapPost("/api/v3/packages", (JsonObject body) =>
        {
            int id = ++lastId;
            packages[id] = new JsonObject { ["id"] = id, ["created_at"] = DateTime.UtcNow };
            Copy(body, packages[id]);
            packageGrants[id] = new List<JsonObject>();
            return Data(new JsonObject { ["package_id"] = id });
        });
        app.MapPut("/api/v3/packages/{id:int}", (int id, JsonObject body) =>
        {
            if (!packages.ContainsKey(id)) return NotFound();
            Copy(body, packages[id]);
            packages[id]["updated_at"] = DateTime.UtcNow;
            return Data(new JsonObject { ["package_id"] = id });
        });
        app.MapGet("/api/v3/packages", () => Data(Copies(packages.Values)));

        // purchases
        app.MapPost("/api/v3/users/{id:int}/purchases", (int id, JsonObject body) =>
        {
            if (!users.ContainsKey(id)) return NotFound();
            string purchaseId = (++lastId).ToString();
            purchases[purchaseId] = new JsonObject { ["user_id"] = id, ["returned"] = false };
            Copy(body, purchases[purchaseId]);
            return Data(new JsonObject { ["purchase_id"] = purchaseId });
        });
        app.MapPut("/api/v3/users/{userId:int}/purchases/{purchaseId}/return", (int userId, string purchaseId) =>
        {
            if (!purchases.TryGetValue(purchaseId, out var purchase) || (int)purchase["user_id"]! != userId) return NotFound();
            purchase["returned"] = true;
            return Data(new JsonObject { ["purchase_id"] = purchaseId });
        });

        // merges
        app.MapPost("/api/v3/merge/prepare", (JsonObject body) =>
        {
            int source = (int?)body["source_user"] ?? 0, dest = (int?)body["dest_user"] ?? 0;
            if (!users.ContainsKey(source) || !users.ContainsKey(dest)) return NotFound();
            int id = ++lastId;
            merges[id] = (source, dest);
            return Data(new JsonObject { ["ua"] = new JsonObject { ["merge_id"] = id.ToString() } });
        });
        app.MapPost("/api/v3/merge/run/{id:int}", (int id) =>
        {
            if (!merges.Remove(id, out var merge) || !users.ContainsKey(merge.Source) || !users.ContainsKey(merge.Dest)) return NotFound();
            grants[merge.Dest].AddRange(grants[merge.Source]);
            grants.Remove(merge.Source);
            users.Remove(merge.Source);
            return Data($"User {merge.Source} was merged into user {merge.Dest}.");
        });

        // site licenses
        app.MapPost("/api/v3/site_licenses", (JsonObject body) =>
        {
            int id = ++lastId;
            licenses[id] = new JsonObject { ["id"] = id, ["active"] = true, ["redemption_limit"] = 0, ["all_packages"] = false };
            Copy(body, licenses[id]);
            licensePackages[id] = new List<int>();
            return Data(LicenseId(id));
        });
        app.MapMethods("/api/v3/site_licenses/{id:int}", new[] { "PATCH" }, (int id, JsonObject body) =>
        {
            if (!licenses.ContainsKey(id)) return NotFound();
            Copy(body, licenses[id]);
            return Data(LicenseId(id));
        });
        app.MapGet("/api/v3/site_licenses/{id:int}", (int id) =>
        {
            if (!licenses.ContainsKey(id)) return NotFound();
            var license = (JsonObject)licenses[id].DeepClone();
            license["packages"] = Copies(licensePackages[id].Select(p => packages[p]));
            license["available_units"] = AvailableUnits(id);
            return Data(license);
        });
        app.MapMethods("/api/v3/site_licenses/{id:int}/activate", new[] { "PATCH" }, (int id) => SetLicense(id, true, null));
        app.MapMethods("/api/v3/site_licenses/{id:int}/deactivate", new[] { "PATCH" }, (int id, JsonObject body) => SetLicense(id, false, body));
        app.MapPost("/api/v3/site_licenses/{id:int}/packages", (int id, JsonObject body) =>
        {
            var ids = body["packages"]?.AsArray().Select(p => (int?)p?["package_id"] ?? 0).ToList() ?? new();
            if (!licenses.ContainsKey(id) || ids.Any(p => !packages.ContainsKey(p))) return NotFound();
            licensePackages[id].AddRange(ids.Except(licensePackages[id]));
            return Data(new JsonObject { ["site_license_id"] = id, ["packages"] = new JsonArray(licensePackages[id].Select(p => (JsonNode)p).ToArray()) });
        });
        app.MapDelete("/api/v3/site_licenses/{id:int}/packages/{packageId:int}", (int id, int packageId) =>
            licensePackages.GetValueOrDefault(id)?.Remove(packageId) == true ? Data(new JsonObject { ["package_id"] = packageId }) : NotFound());

        // site license codes
        app.MapPost("/api/v3/site_licenses/{id:int}/site_license_codes", (int id) =>
        {
            if (!licenses.ContainsKey(id)) return NotFound();
            string code = Convert.ToHexString(RandomNumberGenerator.GetBytes(5));
            codes[code] = new JsonObject { ["code"] = code, ["site_license_id"] = id, ["active"] = true, ["usage"] = new JsonArray() };
            return SetCode(code, true);
        });
        app.MapPost("/api/v3/site_license_codes", (JsonObject body) =>
        {
            var wanted = body["q"]?["code_in"]?.AsArray().Select(c => (string?)c).ToList() ?? new();
            return Data(new JsonArray(codes.Values.Where(c => wanted.Contains((string?)c["code"])).Select(c => (JsonNode)CodeView(c)).ToArray()));
        });
        app.MapMethods("/api/v3/site_license_codes/{code}/enable", new[] { "PATCH" }, (string code) => SetCode(code, true));
        app.MapMethods("/api/v3/site_license_codes/{code}/disable", new[] { "PATCH" }, (string code) => SetCode(code, false));
        app.MapMethods("/api/v3/site_license_codes/{code}/redeem", new[] { "PATCH" }, (string code, JsonObject body) =>
        {
            int userId = (int?)body["user_id"] ?? 0;
            if (!codes.TryGetValue(code, out var found) || !users.TryGetValue(userId, out var user)) return NotFound();
            var usage = new JsonObject
            {
                ["user_id"] = userId, ["username"] = user["username"]?.DeepClone(), ["first_name"] = user["first_name"]?.DeepClone(),
                ["last_name"] = user["last_name"]?.DeepClone(), ["status"] = "redeemed", ["created_at"] = DateTime.UtcNow,
                ["updated_at"] = DateTime.UtcNow, ["permissions"] = Names(grants[userId])
            };
            found["usage"]!.AsArray().Add(usage);
            return Data(usage.DeepClone());
        });
        return app;
    }
}
