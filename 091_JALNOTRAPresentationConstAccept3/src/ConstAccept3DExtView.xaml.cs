/*
 * Builds the extended view from its XAML, lets it size to its container, and sets the injected
 * view model as its data context so the XAML bindings resolve against it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Microsoft.Practices.Composite;
using Microsoft.Practices.Composite.Presentation.Commands;
using Microsoft.Practices.Composite.Presentation.Regions;
using Microsoft.Practices.Composite.Regions;
using CommonServiceLocator;
using EVTELIO.Presentation.Common;
using JALNOTRA.Presentation.ConstAccept3D.Contracts;

namespace JALNOTRA.Presentation.ConstAccept3D
{
    #region EXT

    public partial class ConstAccept3DExtView : IConstAccept3DExtView
    {
        #region -- constructors and destructors --

        public ConstAccept3DExtView(IConstAccept3DExtViewModel viewModel)
        {
            InitializeComponent();

            // NaN means Auto in WPF, so both dimensions follow the layout.
            Width = double.NaN;
            Height = double.NaN;

            DataContext = viewModel;
        }

        #endregion
    }
    #endregion

}
