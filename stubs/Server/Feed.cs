// Replacement for the outside services the app calls: the news RSS feed (/feed/) with content:encoded
// HTML and dc:creator from the news items in seed.json, a page for each item's link (/news/{slug}), and
// the pictures the feed and the video list point at (/images/{name}, a plain PNG, colour from the name).
using System;
using System.Buffers.Binary;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace DraberenXC.Server
{
    public static class Feed
    {
        static readonly XNamespace Content = "http://purl.org/rss/1.0/modules/content/";
        static readonly XNamespace DublinCore = "http://purl.org/dc/elements/1.1/";
        static readonly XNamespace Syndication = "http://purl.org/rss/1.0/modules/syndication/";

        public static void Map(WebApplication app, NewsChannel news)
        {
            app.MapGet("/feed", (HttpRequest request) =>
            {
                var root = Root(request);
                var items = news.Items.OrderByDescending(i => i.PubDate).ToList();
                var rss = new XElement("rss", new XAttribute("version", "2.0"),
                    new XAttribute(XNamespace.Xmlns + "content", Content), new XAttribute(XNamespace.Xmlns + "dc", DublinCore),
                    new XAttribute(XNamespace.Xmlns + "sy", Syndication),
                    new XElement("channel",
                        new XElement("title", news.Title),
                        new XElement("link", root + "/news/"),
                        new XElement("description", news.Description),
                        new XElement("lastBuildDate", items.Select(i => i.PubDate).DefaultIfEmpty(DateTimeOffset.UtcNow).Max().ToString("r")),
                        new XElement("language", news.Language),
                        new XElement(Syndication + "updatePeriod", "hourly"),
                        new XElement(Syndication + "updateFrequency", 1),
                        new XElement("image", new XElement("url", root + "/images/feed-logo.png"), new XElement("title", news.Title), new XElement("link", root + "/news/")),
                        items.Select(i => new XElement("item",
                            new XElement("title", i.Title),
                            new XElement("link", root + "/news/" + i.Slug),
                            new XElement("pubDate", i.PubDate.ToString("r")),
                            new XElement(DublinCore + "creator", new XCData(i.Creator)),
                            i.Categories.Select(c => new XElement("category", new XCData(c))),
                            new XElement("guid", new XAttribute("isPermaLink", "false"), root + "/news/" + i.Slug),
                            new XElement("description", new XCData(i.Description)),
                            new XElement(Content + "encoded", new XCData(i.Content.Replace("{root}", root)))))));
                return Results.Text(new XDocument(rss).ToString(), "application/rss+xml; charset=utf-8");
            });

            app.MapGet("/news/{slug}", (HttpRequest request, string slug) =>
            {
                var item = news.Items.FirstOrDefault(i => i.Slug == slug);
                return item == null
                    ? Results.NotFound()
                    : Results.Content($"<html><head><title>{WebUtility.HtmlEncode(item.Title)}</title></head><body><h1>{WebUtility.HtmlEncode(item.Title)}</h1>"
                        + item.Content.Replace("{root}", Root(request)) + "</body></html>", "text/html; charset=utf-8");
            });

            app.MapGet("/images/{name}", (string name, int? w, int? h) =>
                Results.Bytes(Png(Math.Clamp(w ?? 120, 1, 1024), Math.Clamp(h ?? 90, 1, 1024), (uint)name.Aggregate(17, (hash, c) => hash * 31 + c)), "image/png"));
        }

        public static string Root(HttpRequest request) => request.Scheme + "://" + request.Host;

        // An RGB PNG of one colour.
        static byte[] Png(int width, int height, uint colour)
        {
            var rows = new byte[height * (width * 3 + 1)];
            for (var y = 0; y < height; y++)
                for (var x = 0; x < width; x++)
                {
                    var at = y * (width * 3 + 1) + 1 + x * 3;
                    rows[at] = (byte)(colour >> 16);
                    rows[at + 1] = (byte)(colour >> 8);
                    rows[at + 2] = (byte)colour;
                }
            var compressed = new MemoryStream();
            using (var zlib = new ZLibStream(compressed, CompressionLevel.Fastest, true))
                zlib.Write(rows);
            var header = new byte[13];
            BinaryPrimitives.WriteInt32BigEndian(header, width);
            BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), height);
            header[8] = 8;
            header[9] = 2;
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            Chunk(png, "IHDR", header);
            Chunk(png, "IDAT", compressed.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void Chunk(Stream png, string type, byte[] data)
        {
            var typeAndData = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            var number = new byte[4];
            BinaryPrimitives.WriteInt32BigEndian(number, data.Length);
            png.Write(number);
            png.Write(typeAndData);
            var crc = 0xFFFFFFFFu;
            foreach (var b in typeAndData)
            {
                crc ^= b;
                for (var k = 0; k < 8; k++)
                    crc = (crc & 1) != 0 ? 0xEDB88320u ^ (crc >> 1) : crc >> 1;
            }
            BinaryPrimitives.WriteUInt32BigEndian(number, ~crc);
            png.Write(number);
        }
    }
}
