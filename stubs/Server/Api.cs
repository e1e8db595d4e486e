// Replacement for the outside services the app calls: the REST API under api/ (users, ski pairs,
// measures, activities, type lists), answering in the ResponseMessageDTO envelope with the HTTP status
// and error codes the app maps, Basic auth checked where the app sends it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using static DraberenXC.Server.ErrorCodeEnum;

namespace DraberenXC.Server
{
    public static class Api
    {
        delegate IResult Handler(HttpContext context, User user, JsonNode body);

        public static void Map(WebApplication app, State state)
        {
            void Route(string method, string pattern, bool secured, Handler handler) =>
                app.MapMethods(pattern, new[] { method }, async (HttpContext context) =>
                {
                    JsonNode body = null;
                    if (method != "GET")
                    {
                        try { body = await JsonNode.ParseAsync(context.Request.Body); }
                        catch (JsonException) { return Fail(400, "The request body is not JSON.", UnspecifiedRequestError); }
                    }
                    lock (state)
                    {
                        var user = secured ? Authenticate(context, state) : null;
                        if (secured && user == null)
                        {
                            context.Response.Headers.WWWAuthenticate = "Basic realm=\"api\"";
                            return Fail(401, "Authorization has been denied for this request.", UserLoginUsernamePasswordError);
                        }
                        try { return handler(context, user, body); }
                        catch (Exception e) when (e is JsonException || e is InvalidOperationException || e is FormatException)
                        {
                            return Fail(400, "The request is not valid: " + e.Message, UnspecifiedRequestError);
                        }
                    }
                });

            // Users
            // Logging in: the e-mail and password hash come in the Basic Authorization header.
            Route("GET", "/api/user/get", true, (_, user, _) => One(user.Public()));
            Route("POST", "/api/user/post", false, (_, _, body) =>
            {
                var user = body?.Deserialize<User>(State.Json);
                var codes = Validate(user, true);
                if (codes.Count > 0)
                    return Fail(400, "The user is not valid.", codes.ToArray());
                user.Email = user.Email.ToLower();
                if (state.Users.Any(u => u.Email == user.Email))
                    return Fail(400, $"A user with e-mail '{user.Email}' already exists.", UserAlreadyExist);
                user.Password = user.PasswordIsEncrypted ? user.Password : State.HashPassword(user.Password, user.Email);
                user.Id = state.NextUserId();
                state.Users.Add(user);
                return One(user.Public(), "User created.");
            });
            Route("PUT", "/api/user/put/{id:int}", true, (context, user, body) =>
            {
                var changed = body?.Deserialize<User>(State.Json);
                if (Id(context) != user.Id)
                    return Fail(403, "Only the signed-in user can be changed.", UnknownObject);
                var codes = Validate(changed, false);
                if (codes.Count > 0)
                    return Fail(400, "The user is not valid.", codes.ToArray());
                var email = changed.Email.ToLower();
                if (state.Users.Any(u => u.Email == email && u != user))
                    return Fail(400, $"A user with e-mail '{email}' already exists.", UserAlreadyExist);
                if (!string.IsNullOrEmpty(changed.Password))
                    user.Password = changed.PasswordIsEncrypted ? changed.Password : State.HashPassword(changed.Password, email);
                user.Email = email;
                user.FirstName = changed.FirstName;
                user.LastName = changed.LastName;
                user.BirthDate = changed.BirthDate;
                user.Height = changed.Height;
                user.Weight = changed.Weight;
                return One(user.Public(), "User updated.");
            });
            // A 200 either way; Success tells whether the e-mail is registered.
            Route("GET", "/api/user/forgotpassword", false, (context, _, _) =>
            {
                var email = ((string)context.Request.Query["email"] ?? "").ToLower();
                // The message claims a reset link was sent, but this handler only checks the
                // e-mail against the users and sends nothing.
                return state.Users.Any(u => u.Email == email)
                    ? Reply(200, true, $"A reset link was sent to {email}.", null)
                    : Reply(200, false, $"'{email}' is not registered.", null, UnknownObject);
            });

            // Ski pairs
            Route("GET", "/api/ski/GetSkiPairsByUserId", true, (context, user, _) =>
                Int(context.Request.Query["userId"]) != user.Id
                    ? Fail(403, "The ski pairs belong to another user.", UnknownObject)
                    : Many(state.SkiPairs.Where(s => s.UserId == user.Id)));
            Route("GET", "/api/ski/FindFactorySkiByRFID", true, (context, _, _) =>
            {
                var rfid = State.ProductionRfid(context.Request.Query["rfid"]);
                if (rfid.Length == 0)
                    return Fail(400, "The RFID is empty.", SkiPairRfidEmpty);
                if (!rfid.All(Uri.IsHexDigit))
                    return Fail(400, $"'{rfid}' is not an RFID.", SkiPairRfidWrongFormat);
                var factorySki = state.FindFactorySkiByRfid(rfid);
                return factorySki == null ? Fail(400, $"No ski pair has the RFID '{rfid}'.", SkiPairRFidNotFound) : One(FactoryDto(factorySki, rfid));
            });
            Route("GET", "/api/ski/FindFactorySkiBySerialNumber", true, (context, _, _) =>
            {
                string serial = context.Request.Query["serialNumber"];
                if (string.IsNullOrWhiteSpace(serial))
                    return Fail(400, "The serial number is empty.", SkiPairRfidEmpty);
                if (State.SerialKey(serial) == null)
                    return Fail(400, $"'{serial}' is not a serial number (12345_07).", SkiPairRfidWrongFormat);
                var factorySki = state.FindFactorySkiBySerialNumber(serial);
                return factorySki == null
                    ? Fail(400, $"No ski pair has the serial number '{serial}'.", SkiPairFactoryNotFound)
                    : One(FactoryDto(factorySki, State.ProductionRfid(factorySki.RFID1)));
            });
            // The body is the factory RFID as a JSON string.
            Route("POST", "/api/ski/AddSkiPair", true, (_, user, body) =>
            {
                var rfid = State.ProductionRfid(body is JsonValue value && value.TryGetValue(out string text) ? text : null);
                if (rfid.Length == 0)
                    return Fail(400, "The RFID is empty.", SkiPairRfidEmpty);
                var factorySki = state.FindFactorySkiByRfid(rfid);
                if (factorySki == null)
                    return Fail(400, $"No ski pair has the RFID '{rfid}'.", SkiPairRFidNotFound);
                if (state.SkiPairs.Any(s => s.UserId == user.Id && s.IsActive && s.Factory == factorySki))
                    return Fail(400, $"The ski pair '{factorySki.SerialNumber}' is already registered to you.", SkipairExists, SkiPairAlreadyRegisteredToUser);
                var pair = new SkiPair
                {
                    Id = state.NextSkiPairId(), UserId = user.Id, Factory = factorySki, SerialID = factorySki.SerialNumber,
                    ProductModel = factorySki.ProductModel, ArticleNumber = factorySki.ArticleNumber, SkiLength = factorySki.Length,
                    Flex = factorySki.Flex, RFID1 = factorySki.RFID1, RFID2 = factorySki.RFID2, IsActive = true,
                    RegisteredDate = State.FormatOslo(DateTime.UtcNow)
                };
                state.SkiPairs.Add(pair);
                return One(pair, "Ski pair added.");
            });
            // Only the name and the grinds are the user's to change.
            Route("PUT", "/api/ski/UpdateSkiPair", true, (_, user, body) =>
            {
                var sent = body as JsonObject;
                var pair = state.SkiPairs.FirstOrDefault(s => s.Id == Int(sent?["Id"]));
                if (pair == null || pair.UserId != user.Id)
                    return Fail(404, "No such ski pair.", UnknownObject);
                pair.SkiName = (string)sent["SkiName"];
                if (sent["Grinds"] is JsonArray grinds)
                {
                    pair.Grinds = grinds.OfType<JsonObject>().Select(g => g.DeepClone().AsObject()).ToList();
                    pair.Grinds.ForEach(g => g["SkiPairId"] = pair.Id);
                }
                return One(pair, "Ski pair updated.");
            });
            Route("GET", "/api/ski/GetSkiPairMeasures", true, (context, user, _) =>
            {
                var pair = state.SkiPairs.FirstOrDefault(s => s.Id == Int(context.Request.Query["skiPairId"]));
                if (pair == null || pair.UserId != user.Id)
                    return Fail(404, "No such ski pair.", UnknownObject);
                var withMeasures = pair.Copy();
                withMeasures.SkiMeasures = state.Measures(pair);
                return One(withMeasures);
            });
            Route("GET", "/api/ski/SetSkiPairInactive/{id:int}", true, (context, user, _) =>
            {
                var pair = state.SkiPairs.FirstOrDefault(s => s.Id == Id(context));
                if (pair == null || pair.UserId != user.Id)
                    return Fail(404, "No such ski pair.", UnknownObject);
                pair.IsActive = false;
                return One(pair, "Ski pair removed.");
            });

            // Activities, kept as the app sends them, with the server's Id and UserId.
            Route("GET", "/api/activity/GetActivitiesForUser", true, (context, user, _) =>
                Int(context.Request.Query["userId"]) != user.Id
                    ? Fail(403, "The activities belong to another user.", UnknownObject)
                    : Many(state.Activities.Where(a => Int(a["UserId"]) == user.Id)));
            Route("POST", "/api/activity/CreateActivity", true, (_, user, body) =>
            {
                var activity = ActivityFromBody(state, user, body, out var failure);
                if (activity == null)
                    return failure;
                if (state.Activities.Any(a => Int(a["UserId"]) == user.Id && Int(a["SkiPairId"]) == Int(activity["SkiPairId"]) && (string)a["StartDate"] == (string)activity["StartDate"]))
                    return Fail(400, "The activity has already been created.", ActivityAlreadyCreated);
                activity["Id"] = state.NextActivityId();
                state.Activities.Add(activity);
                return One(activity, "Activity created.");
            });
            Route("POST", "/api/activity/UpdateActivity", true, (_, user, body) =>
            {
                var index = state.Activities.FindIndex(a => Int(a["Id"]) == Int((body as JsonObject)?["Id"]) && Int(a["UserId"]) == user.Id);
                if (index < 0)
                    return Fail(404, "No such activity.", UnknownObject);
                var activity = ActivityFromBody(state, user, body, out var failure);
                if (activity == null)
                    return failure;
                state.Activities[index] = activity;
                return One(activity, "Activity updated.");
            });

            // Type lists, no auth.
            foreach (var (name, list) in new[] { ("WaxTypes", state.Seed.WaxTypes), ("SnowTypes", state.Seed.SnowTypes),
                ("ActivityTypes", state.Seed.ActivityTypes), ("GrindTypes", state.Seed.GrindTypes), ("WeatherSymbolTypes", state.Seed.WeatherSymbolTypes) })
                Route("GET", "/api/type/Get" + name, false, (_, _, _) => Many(list));

            app.MapFallback("/api/{**path}", () => Fail(404, "No such resource.", UnknownObject));
        }

        static User Authenticate(HttpContext context, State state)
        {
            var header = context.Request.Headers.Authorization.ToString();
            if (!header.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
                return null;
            string credentials;
            try { credentials = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6).Trim())); }
            catch (FormatException) { return null; }
            var colon = credentials.IndexOf(':');
            if (colon < 0)
                return null;
            return state.FindUser(credentials.Substring(0, colon), credentials.Substring(colon + 1));
        }

        static List<ErrorCodeEnum> Validate(User user, bool isNew)
        {
            var codes = new List<ErrorCodeEnum>();
            if (user == null)
                return new List<ErrorCodeEnum> { UnspecifiedRequestError };
            if (string.IsNullOrWhiteSpace(user.Email))
                codes.Add(UserEmailEmpty);
            else if (!Regex.IsMatch(user.Email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$"))
                codes.Add(UserIllegalEmailFormat);
            if (isNew && string.IsNullOrEmpty(user.Password))
                codes.Add(UserPasswordEmpty);
            if (user.FirstName?.Length > 50)
                codes.Add(UserFirstNameToLong);
            if (user.LastName?.Length > 50)
                codes.Add(UserLastNameToLong);
            if (DateTime.TryParse(user.BirthDate, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var birthDate) && birthDate > DateTime.Now)
                codes.Add(UserBirthDateIsFutureDate);
            if (user.Weight <= 10 || user.Weight >= 200)
                codes.Add(UserWeightValueOutOfRange);
            if (user.Height <= 50 || user.Height >= 240)
                codes.Add(UserHeightValueOutOfRange);
            return codes;
        }

        // A copy of the body for the signed-in user, its ski pair checked and its dates in Oslo time.
        static JsonObject ActivityFromBody(State state, User user, JsonNode body, out IResult failure)
        {
            failure = null;
            if (body is not JsonObject sent)
            {
                failure = Fail(400, "The activity is missing.", UnspecifiedRequestError);
                return null;
            }
            var pair = state.SkiPairs.FirstOrDefault(s => s.Id == Int(sent["SkiPairId"]));
            if (pair == null || pair.UserId != user.Id)
            {
                failure = pair == null
                    ? Fail(400, "The activity's ski pair is not found.", ActivitySkiPairNotFound)
                    : Fail(400, "The activity's ski pair belongs to another user.", ActivitySkiPairMissingUserConnection);
                return null;
            }
            var activity = sent.DeepClone().AsObject();
            activity["UserId"] = user.Id;
            foreach (var date in new[] { "StartDate", "EndDate" })
                if (activity[date] is JsonValue value && value.TryGetValue(out string text))
                    activity[date] = State.OsloTime(text);
            return activity;
        }

        static object FactoryDto(FactorySki factorySki, string rfid) => new
        {
            RFID = rfid, SerialNumber = factorySki.SerialNumber, SkiProductName = factorySki.SkiProductName,
            ProductModel = factorySki.ProductModel, ArticleNumber = factorySki.ArticleNumber, Lengde = factorySki.Length, Flex = factorySki.Flex
        };

        static int Id(HttpContext context) => Int(context.Request.RouteValues["id"]?.ToString());

        static int Int(string text) => int.TryParse(text, out var value) ? value : 0;

        static int Int(JsonNode node) => node is JsonValue value && value.TryGetValue(out int number) ? number : 0;

        static IResult Reply(int status, bool success, string message, IEnumerable data, params ErrorCodeEnum[] codes) =>
            // Written at once, inside the lock, from the state as it is now.
            Results.Content(JsonSerializer.Serialize(new ResponseMessage { Success = success, Message = message, Data = data, ErrorCodes = codes }, State.Json),
                "application/json; charset=utf-8", null, status);

        static IResult Many(IEnumerable data) => Reply(200, true, null, data);

        static IResult One(object item, string message = null) => Reply(200, true, message, new[] { item });

        static IResult Fail(int status, string message, params ErrorCodeEnum[] codes) => Reply(status, false, message, null, codes);
    }
}
