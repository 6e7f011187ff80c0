/*
 * Checks the tutorial's hints step by step by driving the built level with Go command strings and
 * reading the results from Inbox listeners, the texture names that Shown reports, and PlayerPrefs.
 * Each test constructs a new Level, which calls Program.Build before any command runs. Hints move
 * on through waits, Continue touches, turns and "send" commands. Tests that check a later step
 * first replay the commands that lead to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class TutorialTests : Level
	{
		[Fact]
		public void HintOneComesAfterThreeSecondsAndPausesEveryone()
		{
			// Created after the build but tagged like an enemy, so its Pause message shows that
			// the pause reaches whatever carries the tag when the hint appears.
			var late = new GameObject("late enemy");
			late.tag = "enemy_man";
			var enemies = new[] { Listen("enemy"), late.AddComponent<Inbox>(), Listen("Player") };
			var instantiater = Listen("instantiater");
			// 2.9 s and then 0.2 s straddle the three-second mark: nothing is shown at 2.9 s, and
			// hint1 is shown at 3.1 s.
			Go("wait 2.9");
			Assert.Null(Shown("help"));
			Assert.Empty(instantiater.got);
			Go("wait 0.2");
			Assert.Equal("hint1", Shown("help"));
			Assert.Equal("continue", Shown("continue"));
			// Enemies and the player get Pause with a value that prints as empty, while the
			// instantiater gets 0.
			Assert.All(enemies, enemy => Assert.Equal(new[] { "Pause " }, enemy.got));
			Assert.Equal(new[] { "Pause 0" }, instantiater.got);
		}

		[Fact]
		public void ContinueMovesOnOnlyWhenTouched()
		{
			var player = Listen("Player");
			// The touch at 10 10 is far from Continue's 400 72, so hint1 stays and no Play is
			// sent.
			Go("wait 3.2", "touch 10 10");
			Assert.Equal("hint1", Shown("help"));
			Assert.DoesNotContain("Play ", player.got);
			Go(Continue);
			Assert.Null(Shown("help"));
			Assert.Contains("Play ", player.got);
			Go("wait 0.1");
			Assert.Equal("hint2", Shown("help"));
		}

		[Fact]
		public void StepThreeEndsWhenThePlayerFacesForward()
		{
			// Two Continues reach hint3; turning to 20 keeps it there even after 0.5 s, while
			// turning to 355 moves on to hint4.
			Go("wait 3.2", Continue, Continue, "turn 20", "wait 0.5");
			Assert.Equal("hint3", Shown("help"));
			Go("turn 355", "wait 0.1");
			Assert.Equal("hint4", Shown("help"));
		}

		[Fact]
		public void HintPulsesUntilTheTargetsMoveTheStepOn()
		{
			Go("wait 3.2", Continue, Continue);
			var hint = Part("help");
			var size = (GUICorrection)hint.GetComponent(typeof(GUICorrection));
			var sizes = new List<float>();
			float widest = 0;
			// 45 samples 0.03 s apart cover 1.35 s of the pulse: xs peaks at 11.5 and then falls
			// back to 10.5. The widest inset equals 11.5% of the screen width, so the width
			// follows xs as a percentage.
			for (var i = 0; i < 45; i++)
			{
				Go("wait 0.03");
				sizes.Add(size.xs);
				widest = Math.Max(widest, hint.guiTexture.pixelInset.width);
			}
			var peak = sizes.IndexOf(sizes.Max());
			Assert.Equal(11.5f, sizes[peak], 3);
			Assert.Equal(10.5f, sizes.Skip(peak).Min(), 3);
			Assert.Equal(Screen.width * 0.115f, widest, 1);
			// A single targets-down ends the pulse and resets both axes to 10.5.
			Go("send targets down", "wait 0.5");
			Assert.Equal(10.5f, size.xs);
			Assert.Equal(10.5f, size.ys);
			Assert.Equal("hint4", Shown("help"));
		}
		[Fact]
		public void SensitivityMovesByATenthWithinItsBounds()
		{
			var player = Listen("Player");
			Go("wait 3.2", Continue, Continue, "turn 0", "wait 0.1");
			var label = (GUIText)Part("sensitivity", "secvensety").GetComponent(typeof(GUIText));
			// Two raises show 7. Eight lowers would reach −1, but the value stops at 1, which is
			// stored as 0.1.
			Go("touch 480 192", "touch 480 192");
			Assert.Equal("7", label.text);
			Assert.Equal(0.7f, PlayerPrefs.GetFloat("sec"), 5);
			// The newsec message carries the stored float converted to text.
			Assert.Contains("newsec " + PlayerPrefs.GetFloat("sec"), player.got);
			for (var i = 0; i < 8; i++)
			{
				Go("touch 320 192");
			}
			Assert.Equal("1", label.text);
			Assert.Equal(0.1f, PlayerPrefs.GetFloat("sec"), 5);
		}
	
		[Fact]
		public void StepThirteenSwapsAndSavesTheControlType()
		{
			var player = Listen("Player");
			// These sends of "ready" end the steps that wait on the targets, so the sequence
			// reaches hint12.
			Go("wait 3.2", Continue, "wait 0.1", Continue, "turn 0", "wait 0.1", Continue, "wait 0.1", Continue, "wait 0.1");
			Go("send tutorial ready", "send tutorial ready", "wait 0.1", Continue, "wait 0.1", "send tutorial ready", "wait 0.1");
			Go(Continue, "wait 0.1", Continue, "wait 0.1", "send tutorial ready", "wait 0.1");
			Assert.Equal("hint12", Shown("help"));
			// This step uses the same touch points as sensitivity: 320 192 picks auto and 480 192
			// picks manual.
			Go("touch 320 192");
			Assert.Equal("auto_on", Shown("autoshot", "auto_shot"));
			Assert.Equal("manual_off", Shown("autoshot", "manual_shot"));
			Assert.Equal("auto", PlayerPrefs.GetString("tupe_control"));
			Go("touch 480 192");
			Assert.Equal("auto_off", Shown("autoshot", "auto_shot"));
			Assert.Equal("manual_on", Shown("autoshot", "manual_shot"));
			Assert.Equal("manual", PlayerPrefs.GetString("tupe_control"));
			Assert.Equal(new[] { "tupecontrol auto", "tupecontrol manual" }, player.got.FindAll(message => message.StartsWith("tupe")));
		}

		[Fact]
		public void TargetsSendReadyAtSevenFiveTwoAndZero()
		{
			var tutorial = Listen("tutorial");
			Go("wait 0.1");
			var readyAt = new List<int>();
			// The first send is made with left at 7, so ready arrives on the first, third, sixth
			// and eighth targets-down.
			for (var left = 7; left >= 0; left--)
			{
				Go("send targets down");
				if (tutorial.got.Remove("ready"))
				{
					readyAt.Add(left);
				}
			}
			Assert.Equal(new[] { 7, 5, 2, 0 }, readyAt);
		}

		[Fact]
		public void TargetsInitReachesTheirChildren()
		{
			// A single init sent to targets arrives exactly once at target2 as well.
			var targets = new[] { Listen("targets"), Listen("target2") };
			Go("send targets init");
			Assert.All(targets, target => Assert.Equal(new[] { "Init" }, target.got));
		}
	}
}
