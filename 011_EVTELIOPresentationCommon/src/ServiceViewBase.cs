/*
 * A service view that is IActiveAware and passes its active state on to its DataContext when that
 * object is IActiveAware too.
 */
namespace EVTELIO.Presentation.Common
{
    using System;
    using Microsoft.Practices.Composite;

    public class ServiceViewBase : ViewBase, IActiveAware
    {
        private bool _isActive;

        public bool IsActive
        {
            get
            {
                return _isActive;
            }
            set
            {
                if (_isActive != value)
                {
                    _isActive = value;
                    IsActiveChanged(this, EventArgs.Empty);
                }

                // Runs even when the value is unchanged, so the DataContext is re-synchronised on
                // every set.
                var element = DataContext as IActiveAware;
                if (element != null)
                {
                    element.IsActive = value;
                }
            }
        }

        /// <summary>
        /// The empty default handler lets IsActiveChanged be raised without a null check.
        /// </summary>
        public event EventHandler IsActiveChanged = (sender, e) => { };
    }
}
