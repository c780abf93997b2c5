using System;
using EVTELIO.Business.COMBase;
using EVTELIO.Business.StatusBarManager;
using EVTELIO.Business.StatusBarManager.Contracts;
using EVTELIO.Instrumentation.Events;
using EVTELIO.Presentation.Common;
using EVTELIO.Presentation.Shell;
using Unity;
using Xunit;

namespace ConfigExplorer.Tests
{
    public class ConfigExplorerCOMTests
    {
        private readonly Fixture _fixture = new Fixture();
        private readonly StatusBarManagerModule _statusBar;
        private readonly ShellViewModel _shell;
        private readonly ConfigExplorerCOM _com;

        public ConfigExplorerCOMTests()
        {
            _statusBar = _fixture.Container.Resolve<StatusBarManagerModule>();
            // Registered before the COM object is resolved, so the COM object drives this status
            // bar.
            _fixture.Container.RegisterInstance(typeof(IStatusBarManager), _statusBar);
            _shell = new ShellViewModel(new GlobalCommands(), _fixture.EventAggregator, null);
            _com = _fixture.Container.Resolve<ConfigExplorerCOM>();
        }

        [Fact]
        public void DisableGUI_shows_the_text_and_progress_and_blocks_the_shell_and_EnableGUI_undoes_it()
        {
            // 1 means every step succeeded.
            Assert.Equal(1, _com.DisableGUI("Acquiring"));
            Assert.True(_statusBar.ProgressBarVisible);
            Assert.Equal("Acquiring", _statusBar.StatusBarText);
            Assert.False(_shell.IsHitTestVisible);

            Assert.Equal(1, _com.EnableGUI());
            Assert.False(_statusBar.ProgressBarVisible);
            // Enabling clears the text to empty, not null.
            Assert.Equal("", _statusBar.StatusBarText);
            Assert.True(_shell.IsHitTestVisible);
        }

        [Fact]
        public void A_failing_step_makes_DisableGUI_answer_0_and_keeps_the_steps_done_before()
        {
            // Fails the text step. The progress bar, set before it, stays shown. The shell step
            // after it never runs, and the failure is answered with 0, not thrown.
            _statusBar.PropertyChanged += (s, e) => { if (e.PropertyName == "StatusBarText") throw new InvalidOperationException(); };
            Assert.Equal(0, _com.DisableGUI("Acquiring"));
            Assert.True(_statusBar.ProgressBarVisible);
            Assert.True(_shell.IsHitTestVisible);
        }

        [Fact]
        public void The_state_turns_1_when_the_program_is_ready_and_the_title_reaches_the_shell()
        {
            // 0 until CEReadyEvent is published.
            Assert.Equal(0, _com.State);
            _fixture.EventAggregator.GetEvent<CEReadyEvent>().Publish(null);
            Assert.Equal(1, _com.State);

            _com.WindowTitle = "Service";
            Assert.Equal("Service", _shell.WindowTitle);
            _com.StatusText = "Ready";
            Assert.Equal("Ready", _statusBar.StatusBarText);
        }
    }
}
