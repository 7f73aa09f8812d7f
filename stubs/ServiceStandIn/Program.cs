// Stand-in for the Riot API and WhatIsMyMMR, which can't be reached here: answers the four calls
// that RiotAPI and MmrApiReader make, from the data file given on the command line: DATA_FILE URL.
using System.Text.Json.Nodes;

var data = JsonNode.Parse(File.ReadAllText(args[0]))!;
var summoners = data["summoners"]!.AsArray();
var matches = data["matches"]!.AsArray();
JsonNode? Summoner(string key, string? value) => summoners.FirstOrDefault(s => (string?)s![key] == value);

var app = WebApplication.Create();
// No endpoint here checks a Riot API key, so requests get answers with or without one, unlike the
// Riot API, which rejects requests lacking a valid key.
app.MapGet("/lol/summoner/v4/summoners/by-name/{name}", (string name) => Summoner("name", name) is { } s
    ? Results.Json(new { accountId = (string?)s["accountId"], name = (string?)s["name"] })
    : Results.NotFound());
app.MapGet("/lol/match/v4/matchlists/by-account/{accountId}", (string accountId, int? queue) => Results.Json(new
{
    matches = matches.Where(m => m!["accounts"]!.AsArray().Any(a => (string?)a == accountId) && (queue == null || (int)m["queue"]! == queue))
        .Select(m => new { gameId = (long)m!["gameId"]!, queue = (int)m["queue"]! })
}));
app.MapGet("/lol/match/v4/matches/{gameId}", (long gameId) => matches.FirstOrDefault(m => (long)m!["gameId"]! == gameId) is { } m
    ? Results.Json(new
    {
        gameId,
        queueId = (int)m["queue"]!,
        participantIdentities = m["accounts"]!.AsArray().Select((a, i) => new
        {
            participantId = i + 1,
            player = new { accountId = (string?)a, summonerName = (string?)Summoner("accountId", (string?)a)?["name"] }
        })
    })
    : Results.NotFound());
app.MapGet("/api/v1/summoner", (string name) => Summoner("name", name)?["ARAM"] is { } aram
    ? Results.Json(new Dictionary<string, JsonNode> { ["ARAM"] = aram })
    : Results.Json(new { error = new { code = 100, message = "Summoner is not on record" } }, statusCode: 404));
app.Run(args[1]);
