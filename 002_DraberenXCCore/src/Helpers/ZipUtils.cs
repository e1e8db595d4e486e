/*
 * Packs a coordinate list into a RouteInfoModelDTO string and unpacks it again. Zip serialises the
 * list to JSON, gzip-compresses it and Base64-encodes it. ExtractCoordinates reverses this through
 * UnZip and JSON parsing. Failures on the way back give an empty list rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using SolteVan.Common.Models;
using SolteVan.Common.Models.DTO;
using Newtonsoft.Json;

namespace Draberen.XC.Core.Helpers {
    public static class ZipUtils {
        public static List<Coordinate> ExtractCoordinates(this RouteInfoModelDTO routeInfo) {
            // A null routeInfo or an empty field returns an empty list without decoding.
            if (string.IsNullOrEmpty(routeInfo?.CoordinatesJsonGZipped)) {
                return new List<Coordinate>();
            }

            // unzip coordinates into string
            string coordinatesJson = ZipUtils.UnZip(routeInfo.CoordinatesJsonGZipped);

            // convert to list of coordinates
            try {
                // A null result or a failed parse, including after UnZip returned an empty string,
                // gives an empty list.
                return JsonConvert.DeserializeObject<List<Coordinate>>(coordinatesJson) ?? new List<Coordinate>();
            } catch (Exception ex) {
                return new List<Coordinate>();
            }
        }

        public static void CompressCoordinates(this RouteInfoModelDTO routeInfo, List<Coordinate> coordinates) {
            string coordinatesJson = JsonConvert.SerializeObject(coordinates);
            routeInfo.CoordinatesJsonGZipped = ZipUtils.Zip(coordinatesJson);
        }
        /// <summary>
        /// Gzip then Base64 encodes the specified value.
        /// </summary>
        public static string Zip(string value) {
            using (var memoryStream = new MemoryStream()) {
                using (var zipStream = new GZipStream(memoryStream, CompressionMode.Compress)) {
                    using (MemoryStream str = new MemoryStream(Encoding.UTF8.GetBytes(value))) {
                        str.CopyTo(zipStream);

                        zipStream.Flush();
                        // The gzip stream must be closed before the buffer is read, so that its
                        // final block and footer are written. Closing it also closes memoryStream,
                        // but MemoryStream.ToArray still works on a closed stream.
                        zipStream.Close();
                        return Convert.ToBase64String(memoryStream.ToArray());
                    }
                }
            }
        }

        /// <summary>
        /// Unzips the specified value. Assumes GZIP and Base64 encoding..
        /// </summary>
        public static string UnZip(string value) {
            string result = string.Empty;
            try {
                using (var memoryStream = new MemoryStream(Convert.FromBase64String(value))) {
                    using (var zipStrem = new GZipStream(memoryStream, CompressionMode.Decompress)) {
                        using (StreamReader reader = new StreamReader(zipStrem, Encoding.UTF8)) {
                            // result is assigned only after a full read. Invalid Base64 or corrupt
                            // gzip data is caught below, and the method returns an empty string.
                            result = reader.ReadToEnd();
                        }
                    }
                }
            } catch (Exception ex) {

            }
            return result;
        }
    }
}
