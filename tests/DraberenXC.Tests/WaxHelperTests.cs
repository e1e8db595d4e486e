/*
 * Runs wax helper checks through HostSession with pairs whose measurements come from seed.json.
 * They compare the camber and wax-zone texts for the chosen weights, the wax type kept across
 * visits, the video links and the errors shown for bad data or no pair. WaxZoneTests instead
 * builds a SkiPairModelDTO by hand and puts it in the SkiStore of a freshly reset container. It
 * then sets weights on a WaxHelperViewModel directly.
 */
using System;
using System.Globalization;
using System.Linq;
using Draberen.XC.Core;
using Draberen.XC.Core.Droid.Bootstrap;
using Draberen.XC.Core.Stores;
using Draberen.XC.Core.ViewModels;
using MvvmCross.Platform;
using SolteVan.Common.Models.DTO;
using Xunit;

namespace DraberenXC.Tests
{
    /// <summary>
    /// Shares the Host collection so these sessions never run alongside the other scripted host
    /// tests.
    /// </summary>
    [Collection("Host")]
    public class WaxHelperTests
    {
        // The screen after a command: from its echo to the next command's.
        private static string After(string output, string command)
        {
            // The trailing newline keeps 'tap waxhelper' from matching 'tap
            // waxhelper_imageViewVideo_button'. IndexOf picks the first run of a repeated command.
            var start = output.IndexOf("> " + command + "\n", StringComparison.Ordinal);
            Assert.True(start >= 0, command + " not run:\n" + output);
            // Searching from start + 2 passes this echo's own '> '. The slice ends just before the
            // next echo, or at the end of the output for the last command.
            var end = output.IndexOf("\n> ", start + 2, StringComparison.Ordinal);
            return end < 0 ? output.Substring(start) : output.Substring(start, end - start);
        }

        [Fact]
        public void ClassicPairShowsCamberAndZonesForTheWeightAndRemembersTheWaxType()
        {
            HostSession.RegisterUser("wax.classic@example.com", "secret123");
            HostSession.AddSkiPair("wax.classic@example.com", "secret123", "E0147F360C8F6642");

            // After the klister tap, the script goes to the profile and back to check that the wax
            // type is remembered.
            var (output, requests) = HostSession.Run(HostSession.LogIn("wax.classic@example.com", "secret123").Concat(new[]
            {
                "tap waxhelper", "type weight_seekbar 75", "type extraweightseekbar 5", "tap klisterbutton",
                "tap waxhelper_imageViewVideo_button", "back", "tap waxhelper_applyGlider3", "back", "tap profile", "tap waxhelper"
            }).ToArray());

            Assert.DoesNotContain("crash:", output);
            Assert.Contains("GET /api/ski/GetSkiPairMeasures 200", requests);
            // Race Classic 40213_07 in seed.json: 70 kg gives camber 0.40 (0.34 for classic), 35 kg the zones.
            var screen = After(output, "tap waxhelper");
            // The slider starts at 70 out of a maximum of 84.
            Assert.Contains("SeekBar #weight_seekbar 70/84", screen);
            Assert.Contains("@seekView_Classic", screen);
            Assert.Contains("\"Hard wax\" (selected)", screen);
            foreach (var text in new[] { "\"0.34 mm\"", "\"1.68 mm\"", "#waxleftzone1 \"20 cm\"", "#waxrightzone1 \"36 cm\"", "#waxleftzone2 \"16 cm\"", "#waxrightzone2 \"31 cm\"", "#waxleftzone3 \"11 cm\"", "#waxrightzone3 \"25 cm\"" })
                Assert.Contains(text, screen);
            // 75 kg: 0.32 at full weight, 37 and 38 kg averaged for half weight.
            screen = After(output, "type weight_seekbar 75");
            Assert.Contains("\"Weight 75kg\"", screen);
            Assert.Contains("\"0.30 mm\"", screen);
            Assert.Contains("\"1.52 mm\"", screen);
            Assert.Contains("#waxleftzone3 \"10.5 cm\"", screen);
            screen = After(output, "type extraweightseekbar 5");
            // The extra weight is shown with two digits.
            Assert.Contains("TextView \"05\"", screen);
            Assert.Contains("\"0.26 mm\"", screen);
            Assert.Contains("\"1.37 mm\"", screen);
            screen = After(output, "tap klisterbutton");
            Assert.Contains("@seekView_Klister", screen);
            // Klister leaves out zone one but keeps zone three.
            Assert.DoesNotContain("#zoneone", screen);
            Assert.Contains("#zonethree", screen);
            Assert.Contains("VIEW https://www.youtube.com/watch?v=EXAMPLE_VIDEO_2", After(output, "tap waxhelper_imageViewVideo_button"));
            Assert.Contains("VIEW https://www.youtube.com/watch?v=EXAMPLE_VIDEO_1&feature=youtube_gdata_player", After(output, "tap waxhelper_applyGlider3"));
            // The last visit to the wax helper, after the profile, still has Klister selected.
            Assert.Contains("\"Klister\" (selected)", output.Substring(output.LastIndexOf("> tap waxhelper", StringComparison.Ordinal)));
        }

        [Fact]
        public void SkatingPairHidesTheWaxZones()
        {
            HostSession.RegisterUser("wax.skate@example.com", "secret123");
            HostSession.AddSkiPair("wax.skate@example.com", "secret123", "E03B0D5BDEBEC25E");

            var (output, _) = HostSession.Run(HostSession.LogIn("wax.skate@example.com", "secret123").Concat(new[] { "tap waxhelper", "tap waxhelper_imageViewVideo_button" }).ToArray());

            var screen = After(output, "tap waxhelper");
            Assert.Contains("@seekView_Skating", screen);
            // No classic correction: the 1.14 mm read at 70 kg.
            Assert.Contains("\"1.14 mm\"", screen);
            Assert.DoesNotContain("zone", screen);
            Assert.DoesNotContain("#klisterbutton", screen);
            // Only the start of the link is checked; the skating pair points at the first video.
            Assert.Contains("VIEW https://www.youtube.com/watch?v=EXAMPLE_VIDEO_1&", After(output, "tap waxhelper_imageViewVideo_button"));
        }

        [Fact]
        public void UnusableReadingsReachTheUser()
        {
            // 40299_07 in seed.json has a pocket edge at 35 kg too far out for a zone's width.
            HostSession.RegisterUser("wax.faulty@example.com", "secret123");
            HostSession.AddSkiPair("wax.faulty@example.com", "secret123", "E030B7AF8099B829");

            var (output, _) = HostSession.Run(HostSession.LogIn("wax.faulty@example.com", "secret123").Concat(new[] { "tap waxhelper" }).ToArray());

            // The screen shows the overflow exception's own message.
            Assert.Contains("Value was either too large or too small for an Int32.", After(output, "tap waxhelper"));
        }

        [Fact]
        public void WithoutAPairTheInfoDialogLeadsToMyDraberen()
        {
            HostSession.RegisterUser("wax.none@example.com", "secret123");

            var (output, requests) = HostSession.Run(HostSession.LogIn("wax.none@example.com", "secret123").Concat(new[] { "tap waxhelper", "tap button_ok" }).ToArray());

            Assert.Contains("You must add at least one skipair to use Wax Helper", After(output, "tap waxhelper"));
            Assert.StartsWith("> tap button_ok\n== MyDraberenView", After(output, "tap button_ok"));
            // No 'Object reference' text means no null reference error surfaced without a current
            // pair.
            Assert.DoesNotContain("Object reference", output);
            // Without a pair, no measurements are requested at all.
            Assert.DoesNotContain(requests, r => r.Contains("GetSkiPairMeasures"));
        }
    }

    /// <summary>
    /// Shares the Mvx collection because it rebuilds the process-wide Mvx container.
    /// </summary>
    [Collection("Mvx")]
    public class WaxZoneTests
    {
        [Fact]
        public void AWeightWithoutItsReadingsKeepsTheZonesAndANegativeExtraWeightIsIgnored()
        {
            Mvx.Reset();
            new MessengerPluginBootstrap().Run();
            new App();
            // Readings as seed.json writes them: camber (mm), then the pocket edges at positions 1 to 10; 45 kg lacks the last.
            Mvx.Resolve<SkiStore>().CurrentSki = new SkiPairModelDTO
            {
                ProductModel = "Race Classic",
                SkiMeasures = new[] { "35 1.5 -20 40 -18 38 -16 36 -14 34 -12 32", "45 0.9 -9 9 -9 9 -9 9 -9 9 -9" }.SelectMany(line =>
                {
                    var values = line.Split(' ');
                    // The indexed Select numbers the values after the weight from 0, so the first
                    // reading gets position 0. InvariantCulture keeps '1.5' a decimal under any
                    // culture.
                    return values.Skip(1).Select((reading, position) => new SkiPairMeasureDTO
                    {
                        Weight = int.Parse(values[0]), Position = position, Reading = decimal.Parse(reading, CultureInfo.InvariantCulture)
                    });
                }).ToList()
            };
            // The view model is created only once the store holds the pair.
            var viewModel = new WaxHelperViewModel();

            // 70 plus 20 gives 90 kg at full weight and 45 kg at half weight.
            viewModel.UserWeight = 70;
            viewModel.ExtraWeight = 20;
            viewModel.ExtraWeight = -1;

            // 90 kg has no reading: the camber is 0; 45 kg has ten: the zones stay those of 35 kg.
            Assert.Equal(0m, viewModel.CamberFull);
            Assert.Equal("0.9 mm", viewModel.CamberHalfText);
            Assert.Equal(18m, viewModel.WaxZoneOne.Left);
            Assert.Equal(20, viewModel.ExtraWeight);
        }
    }
}
