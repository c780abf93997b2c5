using TestSupport;
using Unity;
using Ca2 = JALNOTRA.Presentation.ConstAccept2D.Contracts;
using Ca3 = JALNOTRA.Presentation.ConstAccept3D.Contracts;
using Ct2 = JALNOTRA.Presentation.CtrlTake2D.Contracts;
using Ct3 = JALNOTRA.Presentation.CtrlTake3D.Contracts;
using Sv = JALNOTRA.Presentation.SharedViews.Contracts;

namespace JalnotraAcceptance.Tests
{
    /// <summary>
    /// The container as ConfigExplorer's start fills it, for what loads under Mono (see
    /// ConfigExplorerFixture), and the models mapped as the modules' unity files map them. The WPF
    /// views are replaced by one plain object per view contract.
    /// </summary>
    internal class Fixture : ConfigExplorerFixture
    {
        public Fixture()
        {
            // Runs before the mappings below. In Unity a later registration of the same contract
            // replaces an earlier one, so these mappings win if it registers the same contracts.
            ModuleManager.Initialize(Container);

            // The models, as in Configuration\*.config of 064, 066, 068, 070.
            Map<JALNOTRA.Business.ConstAccept2D.Contracts.IConstAccept2DPanModel, JALNOTRA.Business.ConstAccept2D.ConstAccept2DPanModel>();
            Map<JALNOTRA.Business.ConstAccept2D.Contracts.IConstAccept2DCephModel, JALNOTRA.Business.ConstAccept2D.ConstAccept2DCephModel>();
            Map<JALNOTRA.Business.ConstAccept3D.Contracts.IConstAccept3DModel, JALNOTRA.Business.ConstAccept3D.ConstAccept3DModel>();
            Map<JALNOTRA.Business.ConstAccept3D.Contracts.IConstAccept3DExtModel, JALNOTRA.Business.ConstAccept3D.ConstAccept3DExtModel>();
            Map<JALNOTRA.Business.SharedViews.Contracts.ISharedViewsDoseModel, JALNOTRA.Business.SharedViews.SharedViewsDoseModel>();
            Map<JALNOTRA.Business.CtrlTake2D.Contracts.ICtrlTake2DCephDiaphragmModel, JALNOTRA.Business.CtrlTake2D.CtrlTake2DCephDiaphragmModel>();
            Map<JALNOTRA.Business.CtrlTake2D.Contracts.ICtrlTake2DPanDiaphragmModel, JALNOTRA.Business.CtrlTake2D.CtrlTake2DPanDiaphragmModel>();
            Map<JALNOTRA.Business.CtrlTake2D.Contracts.ICtrlTake2DCephRotFixModel, JALNOTRA.Business.CtrlTake2D.CtrlTake2DCephRotFixModel>();
            Map<JALNOTRA.Business.CtrlTake2D.Contracts.ICtrlTake2DPanSymmetryModel, JALNOTRA.Business.CtrlTake2D.CtrlTake2DPanSymmetryModel>();
            Map<JALNOTRA.Business.CtrlTake2D.Contracts.ICtrlTake2DQualityModel, JALNOTRA.Business.CtrlTake2D.CtrlTake2DQualityModel>();
            Map<JALNOTRA.Business.CtrlTake2D.Contracts.ICtrlTake2DTestImageModel, JALNOTRA.Business.CtrlTake2D.CtrlTake2DTestImageModel>();
            Map<JALNOTRA.Business.CtrlTake3D.Contracts.ICtrlTake3DDiaphragmModel, JALNOTRA.Business.CtrlTake3D.CtrlTake3DDiaphragmModel>();
            Map<JALNOTRA.Business.CtrlTake3D.Contracts.ICtrlTake3DQualityModel, JALNOTRA.Business.CtrlTake3D.CtrlTake3DQualityModel>();
            Map<JALNOTRA.Business.CtrlTake3D.Contracts.ICtrlTake3DSensorModel, JALNOTRA.Business.CtrlTake3D.CtrlTake3DSensorModel>();
            Map<JALNOTRA.Business.CtrlTake3D.Contracts.ICtrlTake3DDarkCurrentModel, JALNOTRA.Business.CtrlTake3D.CtrlTake3DDarkCurrentModel>();

            // One instance serves all view contracts, so whichever view a model asks for, it gets
            // this same object.
            var view = new View();
            // GetInterfaces lists every interface View implements, so a contract added to View's
            // list is registered without touching this loop.
            foreach (var contract in typeof(View).GetInterfaces())
                Container.RegisterInstance(contract, view);
        }

        /// <summary>
        /// The constraint turns a model that doesn't implement its contract into a compile error
        /// here, not a resolve failure.
        /// </summary>
        private void Map<TFrom, TTo>() where TTo : TFrom
        {
            // Registered without a lifetime manager, so Unity builds a new TTo on each Resolve of
            // TFrom.
            Container.RegisterType<TFrom, TTo>();
        }

        /// <summary>The modules' states show the image "&lt;state&gt;.png".</summary>
        protected override string StateImage(string state)
        {
            // "Finished" gives "Finished.png", the suffix the tests check. A null state gives
            // ".png".
            return state + ".png";
        }
    }

    /// <summary>Stands for every screen of these modules (the XAML views need WPF).</summary>
    internal class View : Ca2.IPanView, Ca2.ICephView, Ca3.IConstAccept3DView, Ca3.IConstAccept3DExtView,
        Ct2.ICephDiaphragmView, Ct2.IPanDiaphragmView, Ct2.ICephRotFixView, Ct2.IPanSymmetryView, Ct2.IQualityView, Ct2.ITestImageView,
        Ct3.IDiaphragmView, Ct3.IQualityView, Ct3.ISensorTestView, Ct3.IDarkCurrentView, Sv.IDoseView
    {
    }
}
