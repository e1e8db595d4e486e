/*
 * Lets the user record a grind for the current ski pair by choosing one structure (fine or
 * coarse), one pattern (sharp or round) and a name. Each selection command keeps its pair mutually
 * exclusive and then SetGrindExplanationText recomputes three derived values: whether saving is
 * allowed, the explanation text and the grind type id. Saving looks up that id in the type list,
 * builds a grind record, validates it, appends it to the current ski and asks the store to update
 * the ski pair, after which every choice is cleared so another grind can be entered.
 */
using FluentValidation.Results;
using Draberen.XC.Core.Stores;
using SolteVan.Common.Models;
using SolteVan.Common.Models.DTO;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Draberen.XC.Core.ViewModels
{
    public class GrindViewModel : BaseNavigationViewModel
    {
        private bool _isFineSelected;
        private bool _isCoarseSelected;
        private bool _isSharpSelected;
        private bool _isRoundSelected;
        private bool _isSaveEnabled;
        private string _grindExplanationText;
        /// <summary>
        /// Holds the id derived from the current choices; within this class only the save path
        /// reads it, to find the matching grind type.
        /// </summary>
        private int _tempGrindTypeId;
        private string _name;
        /// <summary>
        /// One validator instance is reused for every save attempt.
        /// </summary>
        private readonly GrindModelDTOValidator _validator = new GrindModelDTOValidator();

        /// <summary>
        /// Computing once at construction makes saving start disabled and gives the explanation its
        /// empty starting value of a single space.
        /// </summary>
        public GrindViewModel()
        {
            this.SetGrindExplanationText();
        }

        public bool IsFineSelected
        {
            get => this._isFineSelected;
            set
            {
                _isFineSelected = value;
                RaisePropertyChanged(() => IsFineSelected);
            }
        }

        public bool IsCoarseSelected
        {
            get => _isCoarseSelected;
            set
            {
                _isCoarseSelected = value;
                RaisePropertyChanged(() => IsCoarseSelected);
            }
        }

        public bool IsSharpSelected
        {
            get => _isSharpSelected;
            set
            {
                _isSharpSelected = value;
                RaisePropertyChanged(() => IsSharpSelected);
            }
        }

        public bool IsRoundSelected
        {
            get => _isRoundSelected;
            set
            {
                _isRoundSelected = value;
                RaisePropertyChanged(() => IsRoundSelected);
            }
        }

        public bool IsSaveEnabled
        {
            get => _isSaveEnabled;
            set
            {
                _isSaveEnabled = value;
                RaisePropertyChanged(() => IsSaveEnabled);
            }
        }

        public string GrindExplanationText
        {
            get => _grindExplanationText;
            set
            {
                _grindExplanationText = value;
                RaisePropertyChanged(() => GrindExplanationText);
            }
        }

        /// <summary>
        /// Unlike the other properties this setter raises no change notification, so bindings are
        /// not told when the derived id changes.
        /// </summary>
        public int TempGrindTypeId
        {
            get => _tempGrindTypeId;
            set => _tempGrindTypeId = value;
        }

        public string Name
        {
            get => _name;
            set
            {
                _name = value;
                // Recomputing before notifying means save enablement follows the name as it is
                // typed: clearing the name disables saving even with both choices made.
                SetGrindExplanationText();
                RaisePropertyChanged(() => Name);
            }
        }

        public MvxCommand SharpSelectedCommand
        {
            get
            {
                return new MvxCommand(this.DoSelectSharp);
            }
        }

        public MvxCommand RoundSelectedCommand
        {
            get
            {
                return new MvxCommand(this.DoSelectRound);
            }
        }

        public MvxCommand FineSelectedCommand
        {
            get
            {
                return new MvxCommand(this.DoSelectFine);
            }
        }

        public MvxCommand CoarseSelectedCommand
        {
            get
            {
                return new MvxCommand(this.DoSelectCoarse);
            }
        }

        public MvxCommand SaveGrindCommandAsync
        {
            get
            {
                // MvxCommand takes a plain action, so the async save runs inside a fire-and-forget
                // lambda and the command returns before saving finishes.
                return new MvxCommand(async () => await this.DoSaveGrindAsync());
            }
        }

        /// <summary>
        /// Derives save state, text and type id only from the four selection flags and Name; it
        /// reads no store, so it can run at any time, including from the constructor before any
        /// data has loaded.
        /// </summary>
        private void SetGrindExplanationText()
        {
            Mvx.TaggedTrace(MvvmCross.Platform.Platform.MvxTraceLevel.Diagnostic,
                "DRABERENXC",
                "GrindViewModel - Start SetGrindExplanationText");

            // Set disabled as default...
            IsSaveEnabled = false;

            // ...and validate which boolean values that are set
            if (!string.IsNullOrEmpty(Name))
            {
                // Saving needs a non-empty name plus one choice from each pair, for example a
                // name, coarse and round; with a name and only fine chosen it stays disabled.
                if (IsFineSelected || IsCoarseSelected)
                {
                    if (IsSharpSelected || IsRoundSelected)
                    {
                        IsSaveEnabled = true;
                    }
                }
            }

            Mvx.TaggedTrace(MvvmCross.Platform.Platform.MvxTraceLevel.Diagnostic,
                "DRABERENXC",
                "GrindViewModel - IsSavedEnabled = " + IsSaveEnabled.ToString());

            // Parse the choices...
            var explainStart = string.Empty;
            // The structure alone yields a provisional id (1 for fine, 4 for coarse); the
            // combinations below overwrite it once a pattern is also chosen.
            if (this.IsFineSelected)
            {
                explainStart = "Cold snow conditions.";
                TempGrindTypeId = 1;
            }
            else if (this.IsCoarseSelected)
            {
                explainStart = "Warm snow conditions.";
                TempGrindTypeId = 4;
            }

            var explainEnd = string.Empty;
            // Worked example: coarse and round first give id 4 and "Warm snow conditions.", then
            // this chain replaces the id with 6 and adds "Re-frozen wet snow.", so the text reads
            // "Warm snow conditions. Re-frozen wet snow." A pattern with no structure matches no
            // branch here.
            if (this.IsFineSelected && this.IsSharpSelected)
            {
                explainEnd = "New fallen cold snow.";
                TempGrindTypeId = 2;
            }
            else if (this.IsFineSelected && this.IsRoundSelected)
            {
                explainEnd = "Re-frozen cold snow.";
                TempGrindTypeId = 3;
            }
            else if (this.IsCoarseSelected && this.IsSharpSelected)
            {
                explainEnd = "New wet snow.";
                TempGrindTypeId = 5;
            }
            else if (this.IsCoarseSelected && this.IsRoundSelected)
            {
                explainEnd = "Re-frozen wet snow.";
                TempGrindTypeId = 6;
            }

            // Combine parsed start and end result
            this.GrindExplanationText = $"{explainStart} {explainEnd}";

            Mvx.TaggedTrace(MvvmCross.Platform.Platform.MvxTraceLevel.Diagnostic,
                "DRABERENXC",
                "GrindViewModel - End SetGrindExplanationText");
        }

        /// <summary>
        /// Each of the four selection commands sets one flag and clears its partner, so at most one
        /// of fine/coarse and one of sharp/round is true, which the explanation branches rely on.
        /// </summary>
        private void DoSelectCoarse()
        {
            Mvx.TaggedTrace(MvvmCross.Platform.Platform.MvxTraceLevel.Diagnostic,
                "DRABERENXC",
                "GrindViewModel - DoSelectCoarse");

            this.IsCoarseSelected = true;
            this.IsFineSelected = false;

            SetGrindExplanationText();
        }

        private void DoSelectFine()
        {
            Mvx.TaggedTrace(MvvmCross.Platform.Platform.MvxTraceLevel.Diagnostic,
                "DRABERENXC",
                "GrindViewModel - DoSelectFine");

            this.IsFineSelected = true;
            this.IsCoarseSelected = false;

            SetGrindExplanationText();
        }

        private void DoSelectSharp()
        {
            Mvx.TaggedTrace(MvvmCross.Platform.Platform.MvxTraceLevel.Diagnostic,
                "DRABERENXC",
                "GrindViewModel - DoSelectSharp");

            this.IsSharpSelected = true;
            this.IsRoundSelected = false;

            SetGrindExplanationText();
        }

        private void DoSelectRound()
        {
            Mvx.TaggedTrace(MvvmCross.Platform.Platform.MvxTraceLevel.Diagnostic,
                "DRABERENXC",
                "GrindViewModel - DoSelectRound");

            this.IsRoundSelected = true;
            this.IsSharpSelected = false;

            SetGrindExplanationText();
        }

        /// <summary>
        /// Runs the FluentValidation rules synchronously and hands the result, with the flag that
        /// asks for a validation message, to the inherited Validate method.
        /// </summary>
        private async void DoValidateGrind(GrindDTO grind, bool raiseValidationMessage)
        {
            ValidationResult validationResult = this._validator.Validate(grind);

            await this.Validate(validationResult, raiseValidationMessage);
        }

        /// <summary>
        /// Saves only when the derived id matches an entry in TypesStore.GrindTypes; otherwise
        /// nothing is built or sent, yet the form is still reset.
        /// </summary>
        private async Task DoSaveGrindAsync()
        {
            try
            {
                Mvx.TaggedTrace(MvvmCross.Platform.Platform.MvxTraceLevel.Diagnostic,
                    "DRABERENXC",
                    "GrindViewModel - DoSaveGrind");

                var grindType = TypesStore.GrindTypes.FirstOrDefault(g => g.Id == TempGrindTypeId);
                if (grindType != null)
                {
                    // The record copies name, description and type from the looked-up grind type
                    // and stamps the current local time and the current ski pair id.
                    var grind = new GrindDTO()
                    {
                        Name = Name,
                        AppliedDate = DateTime.Now,
                        GrindTypeId = grindType.Id,
                        SkiPairId = this.SkiStore.CurrentSki.Id,
                        GrindDescription = grindType.Description,
                        GrindName = grindType.Name,
                        GrindType = grindType.GrindType1
                    };

                    DoValidateGrind(grind, true);

                    // Only on a valid result is the grind appended to the current ski, and the
                    // append comes before the update call so the store works from the ski pair
                    // that already includes it.
                    if (IsValid)
                    {
                        // Remember there could have been some grinds saved on each ski-pair fetched...
                        this.SkiStore.CurrentSki.Grinds.Add(grind);

                        // this one sends to user-pair
                        await this.SkiStore.UpdateSkiPairAsync(UserStore.CurrentUser, this.SkiStore.CurrentSki.Id);

                        Mvx.TaggedTrace(MvvmCross.Platform.Platform.MvxTraceLevel.Diagnostic,
                        "DRABERENXC",
                        "GrindViewModel - Number of Grinds: " + this.SkiStore.CurrentSki.Grinds.Count.ToString());
                    }
                }
            }
            finally
            {
                // Reset, so that the grind is possible to do again with, optionally, other options.
                // ...and respond to the Name-property. If no name has been applied to the new grind,
                // there's no need to save either...
                Name = string.Empty;
                IsFineSelected = false;
                IsCoarseSelected = false;
                IsRoundSelected = false;
                IsSharpSelected = false;

                // Setting Name above already recomputed once while the old flags were still set;
                // this final call recomputes with everything cleared, so saving ends disabled and
                // the text returns to a single space. Being in a finally block, the reset also
                // runs when the lookup, validation or update throws, and the exception still
                // propagates.
                this.SetGrindExplanationText();
            }
        }
    }
}
