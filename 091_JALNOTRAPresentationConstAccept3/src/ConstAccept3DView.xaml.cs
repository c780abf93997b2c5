/*
 * Builds the main view from its XAML, lets it size to its container, and sets the injected view
 * model as its data context so every binding in the XAML reads from it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using EVTELIO.Presentation.Common;
using Microsoft.Practices.Composite;
using Microsoft.Practices.Composite.Events;
using Microsoft.Practices.Composite.Modularity;
using Microsoft.Practices.Composite.Presentation.Regions;
using Microsoft.Practices.Composite.Regions;
using JALNOTRA.Presentation.ConstAccept3D.Contracts;

namespace JALNOTRA.Presentation.ConstAccept3D
{
    public partial class ConstAccept3DView : IConstAccept3DView
    {
        #region -- fields --

        #endregion

        #region -- constructors and destructors --

        public ConstAccept3DView(IConstAccept3DViewModel viewModel)
        {
            InitializeComponent();

            // NaN is WPF's Auto size, so the view stretches or shrinks with the region hosting it
            // instead of using a fixed size.
            Width = double.NaN;
            Height = double.NaN;

            DataContext = viewModel;
        }

        #endregion

        #region -- public properties --

      
        #endregion

        #region -- private methods --

        #endregion
    }
}
