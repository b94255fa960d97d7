/*
 * Holds one badge entry in the badge selection list, with a tooltip made from the badge's name and
 * short creation date. Setting IsSelected to true calls the parent VMSelectBadge, which clears
 * IsSelected on every other entry, so only one entry stays selected.
 */
using BrariTec.Api;
using BrariTec.Api.Auth;
using System;
using System.Windows;

namespace BrariTec.Client
{
    public class VMBadge : BaseViewModel
    {
        private bool _isSelected;
        private VMSelectBadge _parent;

        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                _isSelected = value;
                OnPropertyChanged(nameof(IsSelected));
            }
        }

        public string Tooltip { get; set; }

        public Guid? BadgeId { get; set; }
        public BrariTec.Api.Auth.Badge Badge { get; set; }

        public VMBadge(VMSelectBadge parent, Guid? badgeId, BrariTec.Api.Auth.Badge b, Guid? currentSelectedBadgeId)
        {
            this.BadgeId = badgeId;
            // The parent must be assigned before IsSelected is set below, because the setter's
            // change notification calls _parent.SetSelectedBadge.
            _parent = parent;
            this.Badge = b;

            Tooltip = $"{b.Name} {b.CreationDate.ToShortDateString()}";

            // A real badge starts selected only when its id equals the current one. The null-id
            // "None" entry also starts selected when the current id is Guid.Empty, and the null ==
            // null comparison selects it when the current id is null.
            if (badgeId != null)
                this.IsSelected = BadgeId == currentSelectedBadgeId;
            else
                this.IsSelected = (BadgeId == currentSelectedBadgeId) || currentSelectedBadgeId == Guid.Empty;
        }

        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            if(propertyName == nameof(IsSelected))
            {
                // Only a change to true reaches the parent; the false values the parent writes
                // back do not call it again, so there is no recursion.
                if(IsSelected)
                    _parent.SetSelectedBadge(BadgeId);
            }
        }
    }
}
