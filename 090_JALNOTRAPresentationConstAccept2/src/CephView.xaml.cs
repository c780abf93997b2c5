/*
 * Builds the Ceph view from its XAML, lets it size automatically and binds it to the view model
 * supplied by its creator.
 */
using System;
using JALNOTRA.Presentation.ConstAccept2D.Contracts;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Regions;
using CommonServiceLocator;
using EVTELIO.Presentation.Common.Contracts;
using EVTELIO.Presentation.Common;

namespace JALNOTRA.Presentation.ConstAccept2D
{
    /// ==============================================================================
    /// <summary>
    /// View for Ceph 
    /// </summary>
    /// ==============================================================================
    public partial class CephView : ServiceViewBase,  ICephView
    {
        public CephView(ICephViewModel viewModel)
        {
            InitializeComponent();
             
            //Look so better ;-)
            this.Width = Double.NaN;
            // NaN means automatic size in WPF, and setting it after InitializeComponent overrides
            // any fixed Width or Height from the XAML.
            this.Height = Double.NaN;
            DataContext = viewModel;
        }
    }
}
