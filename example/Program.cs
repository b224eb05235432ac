// Generates a UA user from the names on the command line, reads it back and prints it.
using System;
using Fennorio.Ua.Repo;
using Fennorio.Ua.Repo.Models;

if (args.Length != 2)
{
    Console.Error.WriteLine("usage: dotnet run --project example -- FIRST LAST");
    return 1;
}

var repo = new UaRepo();
var generated = repo.GenerateUser(new UaUser { first_name = args[0], last_name = args[1], username = (args[0] + "." + args[1]).ToLowerInvariant() });
if (generated.Error)
{
    Console.Error.WriteLine(generated.Message);
    return 1;
}

var user = repo.GetUser(generated.Data);
if (user.Error)
{
    Console.Error.WriteLine(user.Message);
    return 1;
}
Console.WriteLine($"User {user.Data.id}: {user.Data.first_name} {user.Data.last_name} ({user.Data.username})");
return 0;
