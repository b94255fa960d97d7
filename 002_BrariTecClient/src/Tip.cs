/*
 * Base view model for a dashboard tip. Compute decides whether the tip should be shown and fills
 * in its texts, while Action1 and Action2 do the work behind the two buttons. The constructor
 * wraps both abstract actions in commands for binding and sets the default button colours. Each
 * text property raises a change notification under its own name, so the view refreshes when
 * Compute rewrites it.
 */
using BrariTec.Client.Business.Tips;

namespace BrariTec.Client
{
    public abstract class Tip : BaseViewModel
    {
        /// <summary>
        /// Returns true when the tip applies right now; implementations may call the server and set
        /// Title, Description and button texts as side effects.
        /// </summary>
        public abstract bool Compute();

        #region Binding

        private string _title;
        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                OnPropertyChanged("Title");
            }
        }

        private string _description;
        public string Description
        {
            get { return _description; }
            set
            {
                _description = value;
                OnPropertyChanged("Description");
            }
        }

        private string _action1Text;
        public string Action1Text
        {
            get { return _action1Text; }
            set
            {
                _action1Text = value;
                OnPropertyChanged("Action1Text");
            }
        }

        private string _action2Text;
        public string Action2Text
        {
            get { return _action2Text; }
            set
            {
                _action2Text = value;
                OnPropertyChanged("Action2Text");
            }
        }

        private string _action1Color;
        public string Action1Color
        {
            get { return _action1Color; }
            set
            {
                _action1Color = value;
                OnPropertyChanged("Action1Color");
            }
        }

        private string _action2Color;
        public string Action2Color
        {
            get { return _action2Color; }
            set
            {
                _action2Color = value;
                OnPropertyChanged("Action2Color");
            }
        }

        public abstract void Action1();
        public abstract void Action2();

        /// <summary>
        /// Both flags start false; tips set them in their constructors, as TipResumeFlight does.
        /// </summary>
        private bool _enableCommand1;
        public bool EnableCommand1
        {
            get { return _enableCommand1; }
            set
            {
                _enableCommand1 = value;
                OnPropertyChanged("EnableCommand1");
            }
        }
        private bool _enableCommand2;
        public bool EnableCommand2
        {
            get { return _enableCommand2; }
            set
            {
                _enableCommand2 = value;
                OnPropertyChanged("EnableCommand2");
            }
        }

        /// <summary>
        /// Set by the owning VMTips and may be null, which TipResumeFlight checks before asking it
        /// to recompute.
        /// </summary>
        public VMTips Parent { get; set; }

        public BaseCommand Action1Command { get; set; }
        public BaseCommand Action2Command { get; set; }

        #endregion

        /// <summary>
        /// The commands capture the subclass overrides, so a button press runs that tip's Action1
        /// or Action2; the colours are defaults that a subclass constructor can override, as
        /// TipResumeFlight does for Action1.
        /// </summary>
        public Tip()
        {
            Action1Command = new BaseCommand(Action1);
            Action2Command = new BaseCommand(Action2);
            Action1Color = "#2D82FC";
            Action2Color = "#777777";
        }
    }
}
