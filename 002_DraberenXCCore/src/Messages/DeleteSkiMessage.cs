/*
 * Messenger message carrying a ski pair; the constructor casts item with as, so any other object
 * leaves SkiModel null instead of throwing.
 */
using SolteVan.Common.Models.DTO;
using MvvmCross.Plugins.Messenger;

namespace Draberen.XC.Core.Messages
{
    public class DeleteSkiMessage : MvxMessage
    {
        public DeleteSkiMessage(object sender, object item)
            : base(sender)
        {
            this.SkiModel = item as SkiPairModelDTO;
        }

        public SkiPairModelDTO SkiModel { get; set; }
    }
}
