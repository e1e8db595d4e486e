// Replacement for the outside services the app calls: the in-memory state (accounts, ski pairs,
// activities), seeded from seed.json beside the server (factory skis with their flex readings, the type
// lists, news items, videos), the reply envelope and the error codes the app maps.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;

namespace DraberenXC.Server
{
    // Sent as numbers, in this order (NoError = 0).
    public enum ErrorCodeEnum
    {
        NoError, UnspecifiedRequestError, UnknownServerError, UnknownObject,
        UserUserNameEmpty, UserEmailEmpty, UserIllegalEmailFormat, UserPasswordEmpty, UserPasswordWrongFormat,
        UserLoginUsernamePasswordError, UserAlreadyExist, UserBirthDateIsFutureDate, UserFirstNameToLong,
        UserLastNameToLong, UserWeightValueOutOfRange, UserHeightValueOutOfRange,
        SkiPairRfidEmpty, SkiPairRfidWrongFormat, SkiPairRFidNotFound, SkiPairAlreadyRegisteredToUser,
        ActivityAlreadyCreated, ActivitySkiPairNotFound, ActivitySkiPairMissingUserConnection,
        SkiPairFactoryNotFound, SkiPairFactoryProductNotFound, SkipairExists
    }

    // ResponseMessageDTO<T>: Data is always a list (or null), ErrorCodes a list.
    public class ResponseMessage
    {
        public bool Success { get; set; }
        public string Message { get; set; }
        public object Data { get; set; }
        public ErrorCodeEnum[] ErrorCodes { get; set; } = new ErrorCodeEnum[0];
    }

    public class Seed
    {
        public List<FactorySki> FactorySkis { get; set; }
        public JsonArray WaxTypes { get; set; }
        public JsonArray SnowTypes { get; set; }
        public JsonArray ActivityTypes { get; set; }
        public JsonArray GrindTypes { get; set; }
        public JsonArray WeatherSymbolTypes { get; set; }
        public NewsChannel News { get; set; }
        public VideoList Videos { get; set; }
    }

    public class FactorySki
    {
        public string SerialNumber { get; set; }
        public string RFID1 { get; set; }
        public string RFID2 { get; set; }
        public string SkiProductName { get; set; }
        public string ProductModel { get; set; }
        public string ArticleNumber { get; set; }
        public int Length { get; set; }
        public string Flex { get; set; }
        // One line per whole-kilogram load from FromWeight up: the camber (mm) at position 0, then the
        // rear and front pocket edges (cm from the balance point) at positions 1 to 10.
        public MeasureTable Measures { get; set; }
    }

    public class MeasureTable
    {
        public int FromWeight { get; set; }
        public List<string> Readings { get; set; }
    }

    public class NewsChannel
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public string Language { get; set; }
        public List<NewsItem> Items { get; set; }
    }

    public class NewsItem
    {
        public string Slug { get; set; }
        public string Title { get; set; }
        public DateTimeOffset PubDate { get; set; }
        public string Creator { get; set; }
        public List<string> Categories { get; set; }
        public string Description { get; set; }
        public string Content { get; set; }
    }

    public class VideoList
    {
        public string PlaylistId { get; set; }
        public string ChannelTitle { get; set; }
        public List<Video> Items { get; set; }
    }

    public class Video
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public int Seconds { get; set; }
        public long Views { get; set; }
    }

    // UserModelDTO; Password holds the hash here and is never sent back.
    public class User
    {
        public int Id { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public bool PasswordIsEncrypted { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string BirthDate { get; set; }
        public int Height { get; set; }
        public int Weight { get; set; }

        public User Public()
        {
            var copy = (User)MemberwiseClone();
            copy.Password = null;
            return copy;
        }
    }

    // SkiPairModelDTO
    public class SkiPair
    {
        public int Id { get; set; }
        public string SkiName { get; set; }
        public string SerialID { get; set; }
        public string ProductModel { get; set; }
        public string ArticleNumber { get; set; }
        public int SkiLength { get; set; }
        public string Flex { get; set; }
        public string RFID1 { get; set; }
        public string RFID2 { get; set; }
        public bool IsActive { get; set; }
        public string RegisteredDate { get; set; }
        public List<JsonObject> Grinds { get; set; } = new List<JsonObject>();
        public List<Measure> SkiMeasures { get; set; }
        [JsonIgnore] public int UserId { get; set; }
        [JsonIgnore] public FactorySki Factory { get; set; }

        public SkiPair Copy() => (SkiPair)MemberwiseClone();
    }

    // SkiPairMeasureDTO
    public class Measure
    {
        public int Id { get; set; }
        public int SkiPairId { get; set; }
        public int Weight { get; set; }
        public decimal Position { get; set; }
        public decimal Reading { get; set; }
    }

    public class State
    {
        public static readonly JsonSerializerOptions Json = new JsonSerializerOptions
        {
            PropertyNamingPolicy = null, PropertyNameCaseInsensitive = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
        };
        static readonly TimeZoneInfo Oslo = TimeZoneInfo.FindSystemTimeZoneById("Europe/Oslo");

        public readonly Seed Seed;
        public readonly List<User> Users = new List<User>();
        public readonly List<SkiPair> SkiPairs = new List<SkiPair>();
        public readonly List<JsonObject> Activities = new List<JsonObject>();
        int _lastUserId, _lastSkiPairId, _lastActivityId;

        public State(string seedFile)
        {
            Seed = JsonSerializer.Deserialize<Seed>(File.ReadAllText(seedFile), Json);
        }

        public int NextUserId() => ++_lastUserId;
        public int NextSkiPairId() => ++_lastSkiPairId;
        public int NextActivityId() => ++_lastActivityId;

        public User FindUser(string email, string password)
        {
            if (string.IsNullOrEmpty(email) || password == null)
                return null;
            var user = Users.FirstOrDefault(u => u.Email == email.ToLower());
            return user != null && user.Password == password ? user : null;
        }

        // The chip's form (E0-04-...) and the production form (E004...) name the same tag.
        public static string ProductionRfid(string rfid) => (rfid ?? "").Trim().ToUpper().Replace("-", "");

        public FactorySki FindFactorySkiByRfid(string rfid) =>
            Seed.FactorySkis.FirstOrDefault(f => ProductionRfid(f.RFID1) == ProductionRfid(rfid) || ProductionRfid(f.RFID2) == ProductionRfid(rfid));

        // "12345_7" and "12345_07" are the same serial number; null when the text is not one.
        public static string SerialKey(string serial)
        {
            var parts = (serial ?? "").Trim().Split('_', StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length != 2 || parts[0].Length != 5 || parts[1].Length > 2 || !parts.All(p => p.All(char.IsDigit)))
                return null;
            return parts[0] + "_" + int.Parse(parts[1]);
        }

        public FactorySki FindFactorySkiBySerialNumber(string serial) =>
            Seed.FactorySkis.FirstOrDefault(f => SerialKey(f.SerialNumber) == SerialKey(serial));

        public List<Measure> Measures(SkiPair pair)
        {
            var table = pair.Factory.Measures;
            var measures = new List<Measure>();
            for (int row = 0; row < table.Readings.Count; row++)
            {
                var readings = table.Readings[row].Split(' ', StringSplitOptions.RemoveEmptyEntries);
                for (int position = 0; position < readings.Length; position++)
                {
                    measures.Add(new Measure
                    {
                        Id = pair.Id * 10000 + measures.Count + 1,
                        SkiPairId = pair.Id,
                        Weight = table.FromWeight + row,
                        Position = position,
                        Reading = decimal.Parse(readings[position], CultureInfo.InvariantCulture)
                    });
                }
            }
            return measures;
        }

        // The app reads ski and activity dates as Oslo wall time (no offset) and converts them to its own
        // zone; a date it sends with an offset is brought to Oslo time, one without is taken as it is.
        public static string OsloTime(string sent)
        {
            if (!DateTime.TryParse(sent, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var date) || date.Kind == DateTimeKind.Unspecified)
                return sent;
            return FormatOslo(date.ToUniversalTime());
        }

        public static string FormatOslo(DateTime utc) =>
            TimeZoneInfo.ConvertTimeFromUtc(utc, Oslo).ToString("yyyy-MM-dd'T'HH:mm:ss.FFFFFFF", CultureInfo.InvariantCulture);

        // The app's hash, byte for byte: SHA-256 of the UTF-8 password followed by the UTF-8 lower-cased
        // e-mail, the digest read back as ASCII.
        public static string HashPassword(string password, string mailAddress)
        {
            byte[] pass = Encoding.UTF8.GetBytes(password);
            byte[] mail = Encoding.UTF8.GetBytes(mailAddress.ToLower());
            byte[] passNmail = new byte[pass.Length + mail.Length];
            pass.CopyTo(passNmail, 0);
            for (int i = 0; i < mail.Length; i++)
                passNmail[pass.Length + i] = mail[i];
            return Encoding.ASCII.GetString(SHA256.HashData(passNmail));
        }
    }
}
