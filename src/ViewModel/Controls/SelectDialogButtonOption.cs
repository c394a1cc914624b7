/*
 * Describes one button of the select dialog: its tag, text, tooltip, image, click callback and
 * optional check state. Changing CheckState or Enabled raises the internal UpdateCheckState or
 * UpdateEnableState event with the new value, so a control in the same assembly can mirror it.
 * Assigning the value a property already holds raises nothing.
 */
namespace Autodesk.DataManagement.Addin.UI.ViewModel.Controls
{
    using System;
    using System.Drawing;

    public class SelectDialogButtonOption
    {
        bool _checkState;
        bool _enabled = true;

        internal event EventHandler<ButtonStateEventArgs> UpdateCheckState;
        internal event EventHandler<ButtonStateEventArgs> UpdateEnableState;

        /// <summary>
        /// Starts blank, unchecked, enabled and with no handlers. The backing fields already hold
        /// false and true, so the CheckState and Enabled assignments here raise no events.
        /// </summary>
        public SelectDialogButtonOption()
        {
            this.Tag = string.Empty;
            this.Text = string.Empty;
            this.Tooltip = null;
            this.Image = null;
            this.EnableCheckStates = false;
            this.CheckState = false;
            this.Enabled = true;
            OnClicked = null;
            UpdateCheckState = null;
            UpdateEnableState = null;
        }

        #region Properites

        public string Tag { get; set; }

        public string Tooltip { get; set; }

        public Image Image { get; set; }

        public string Text { get; set; }

        public bool EnableCheckStates { get; set; }

        public bool CheckState
        {
            get
            {
                return _checkState;
            }
            set
            {
                if (value != _checkState)
                {
                    _checkState = value;
                    UpdateState(value);
                }
            }
        }

        public bool Enabled
        {
            get
            {
                return _enabled;
            }
            set
            {
                if (value != _enabled)
                {
                    _enabled = value;
                    Enable(value);
                }
            }
        }

        /// <summary>
        /// Click callback that receives this option and returns a bool to whoever invokes it.
        /// </summary>
        public Func<SelectDialogButtonOption, bool> OnClicked { get; set; }

        #endregion Properites

        #region Methods

        /// <summary>
        /// Raises the event only when a handler is attached.
        /// </summary>
        private void UpdateState(bool value)
        {
            if (UpdateCheckState != null)
            {
                UpdateCheckState(this, new ButtonStateEventArgs(value));
            }
        }

        private void Enable(bool value)
        {
            if (UpdateEnableState != null)
            {
                UpdateEnableState(this, new ButtonStateEventArgs(value));
            }
        }

        /// <summary>
        /// Carries the new checked or enabled value to event handlers.
        /// </summary>
        internal class ButtonStateEventArgs : EventArgs
        {
            public ButtonStateEventArgs(bool value)
            {
                this.State = value;
            }

            public bool State { get; set; }
        }
        #endregion Methods
    }
}
