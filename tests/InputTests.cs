/*
 * Checks input wiring in the example scene made by Program.Build. The input service must announce
 * itself through Service<T>.OnServiceReady, holding the scene's input config and the "System"
 * player, and absolute axis values must scale with frame time. A private Probe service shows when
 * ready handlers run: handlers added before Ready wait and run once, and handlers added later run
 * at once. Two cases drive Program.Main with scripted console input, and one checks that clicking
 * a disabled quit button does not quit.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Brarenia.Core.Common;
using Brarenia.ElvaRex.Example;
using Brarenia.ElvaRex.Input;
using Rewired;
using UnityEngine;
using Xunit;

namespace Brarenia.ElvaRex.Tests
{
    public class InputTests
    {
        /// <summary>
        /// A bare Service subclass whose only addition is MarkReady, which calls the inherited
        /// Ready so the test decides when the service becomes ready.
        /// </summary>
        private class Probe : Service<Probe>
        {
            public void MarkReady() => Ready();
        }

        [Fact]
        public void InputServiceTakesConfigAndPlayerOnceTheConfigurationIsReady()
        {
            Program scene = Program.Build();
            InputUtilsService service = null;
            // The handler is added only after Build, so the Same check below passes only if a
            // handler added to an already ready service runs at once.
            Service<InputUtilsService>.OnServiceReady += ready => service = ready;
            Assert.Same(InputUtilsService.Instance, service);
            Assert.Same(scene.Configuration.GetConfig<InputConfigFile>().ConfigData, service.InputConfig);
            Assert.Same(ReInput.players.GetPlayer("System"), service.Player);

            service.Player.SetAxis("Look", 1, AxisCoordinateMode.Absolute);
            // Absolute values are scaled by the frame time: 1 * 0.02 * 100.
            Engine.Step(0.02f);
            Assert.Equal(2, service.Player.GetAxisRelative("Look", 100), 4);
            // Relative values come back as set: 0.5 is read without the factor 100 or the frame
            // time.
            service.Player.SetAxis("Look", 0.5f, AxisCoordinateMode.Relative);
            Assert.Equal(0.5f, service.Player.GetAxisRelative("Look", 100));
        }

        [Fact]
        public void ServiceRunsWaitingHandlersOnceAtReadyAndLateOnesAtOnce()
        {
            // Engine.Unload is called first so the Probe starts from an unloaded scene.
            Engine.Unload();
            var calls = new List<Probe>();
            Service<Probe>.OnServiceReady += calls.Add;
            Probe probe = new GameObject("Probe").AddComponent<Probe>();
            Assert.Empty(calls);

            probe.MarkReady();
            probe.MarkReady();
            Service<Probe>.OnServiceReady += calls.Add;
            // Two entries: the early handler ran once despite the two MarkReady calls, and the
            // late handler ran when it was added; one run per Ready call would give three.
            Assert.Equal(new[] { probe, probe }, calls);
        }

        [Theory]
        [InlineData("press Exit")]
        [InlineData("click")]
        public void ExitKeyAndQuitButtonEndTheGame(string line)
        {
            // The text after the quit line must never be read, so counting status lines shows
            // whether input was still played after quitting.
            Console.SetIn(new StringReader($"\n{line}\nnever played\n"));
            var log = new StringWriter();
            // Console output is redirected and not restored, so later tests write into this writer
            // unless they set their own.
            Console.SetOut(log);
            Program.Main();
            Assert.Equal(2, log.ToString().Split('\n').Count(status => status.StartsWith("position")));
        }

        [Fact]
        public void DisabledQuitButtonDoesNothing()
        {
            Program scene = Program.Build();
            bool quit = false;
            Action onQuit = () => quit = true;
            Application.quitting += onQuit;
            // Deactivating the button's object before the click is the case under test; the
            // handler is removed before the assertion so this test's flag outlives the test
            // untouched.
            scene.QuitButton.gameObject.SetActive(false);
            scene.Play("click");
            Application.quitting -= onQuit;
            Assert.False(quit);
        }
    }
}
