/*
 * Builds the XAML-defined view and binds it to the injected ICephResetViewModel by making that
 * view model its DataContext.
 */
using System;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Regions;
using Microsoft.Practices.Composite.Presentation.Events;
using CommonServiceLocator;
using JALNOTRA.Presentation.Reset2D.Contracts;
using EVTELIO.Presentation.Common;
using EVTELIO.Presentation.Common.Contracts;
using JALNOTRA.Business.Reset2D.Contracts;
using Microsoft.Practices.Composite;
using System.Windows.Controls;

namespace JALNOTRA.Presentation.Reset2D
{
    public partial class CephResetView : ServiceViewBase, ICephResetView
    {
        #region Constructor
        public CephResetView(ICephResetViewModel viewModel)
        {
            InitializeComponent();
            // NaN width and height leave WPF sizing on automatic, so the view is sized by its
            // content and the layout around it instead of by fixed values.
            Width = Double.NaN;
            Height = Double.NaN;
            this.DataContext = viewModel;
        }
        #endregion
    }
}
