/*
 * Code-behind for the sensor screen. It binds the injected view model as DataContext and sets NaN
 * sizes so WPF sizes the control automatically.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using JALNOTRA.Presentation.Service3D.Contracts;
using EVTELIO.Presentation.Common;

namespace JALNOTRA.Presentation.Service3D
{
    public partial class SensorView : ServiceViewBase, ISensorView
    {
        public SensorView(ISensorViewModel viewModel)
        {
            InitializeComponent();

            this.Width = Double.NaN;
            this.Height = Double.NaN;

            this.DataContext = viewModel;
        }
    }
}
