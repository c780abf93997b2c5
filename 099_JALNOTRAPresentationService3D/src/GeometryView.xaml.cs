/*
 * Code-behind for the geometry screen. It uses the injected view model as DataContext for the XAML
 * bindings and sets NaN sizes so WPF sizes the control automatically.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using JALNOTRA.Presentation.Service3D.Contracts;
using EVTELIO.Presentation.Common;

namespace JALNOTRA.Presentation.Service3D
{
    public partial class GeometryView : ServiceViewBase, IGeometryView
    {
        public GeometryView(IGeometryViewModel viewModel)
        {
            InitializeComponent();

            this.Width = Double.NaN;
            this.Height = Double.NaN;

            this.DataContext = viewModel;
        }
    }
}
