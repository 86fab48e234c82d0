/*
 * Checks how events reach actions and how the application runs queued work and looks up tables.
 * Events pushed through EventManager run only the action whose fireKey matches, on a holder
 * carrying an ActionProcessor with one action in its collection. A repeat TimingAction can fire
 * again after it finishes. Queued frame executables run five per frame in order. Spec items are
 * found by short type name and id.
 */
using System.Collections.Generic;
using com.model.bean.game.spec;
using FennoDex.Action;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.Util;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>Events reaching actions through EventManager, and the application's frame queue and tables.</summary>
	public class EventAndApplicationTests : GameTestBase
	{
		/// <summary>Records the fireKeys of finished actions, as a game's listener would act on them.</summary>
		private class RecordingListener : ActionListener
		{
			public readonly List<string> finished = new List<string>();
			public override void onActionFinished(string eveName) { finished.Add(eveName); }
		}

		/// <summary>
		/// The listener sits on the same holder as the processor, and the tests read the finished
		/// fireKeys it collects.
		/// </summary>
		private (GameObject, TimingAction, RecordingListener) MakeTimingProcessor(ActionType type)
		{
			GameObject holder = new GameObject("Holder");
			ActionProcessor processor = holder.AddComponent<ActionProcessor>();
			RecordingListener listener = holder.AddComponent<RecordingListener>();
			GameObject actionObject = new GameObject("Tick");
			actionObject.transform.SetParent(holder.transform);
			TimingAction action = actionObject.AddComponent<TimingAction>();
			action.fireKey = "Game.Tick";
			action.actionType = type;
			processor.actionList = new ActionCollection();
			processor.actionList.Param.Add(new ActionCollectionItem { Action = action });
			return (holder, action, listener);
		}

		private static GameEvent Tick(float delay)
		{
			GameEvent e = LuaUtil.createGameEvent("Game.Tick");
			e.Param.Add("delay", delay);
			return e;
		}

		/// <summary>Counts the events it is fired by and never finishes by itself.</summary>
		private class CountingAction : NormalAction
		{
			public int runs;
			/// <summary>
			/// This never calls finish, so the action stays busy after one run until reset() is
			/// called.
			/// </summary>
			public override void execute(IEvent e)
			{
				base.execute(e);
				runs++;
			}
		}

		[Fact]
		public void PushedEventRunsTheActionWithTheMatchingFireKeyOnce()
		{
			GameObject holder = new GameObject("Holder");
			ActionProcessor processor = holder.AddComponent<ActionProcessor>();
			CountingAction action = new GameObject("Count").AddComponent<CountingAction>();
			action.fireKey = "Game.Count";
			processor.actionList = new ActionCollection();
			processor.actionList.Param.Add(new ActionCollectionItem { Action = action });

			// pushEvent only queues: nothing runs until a frame passes. "Game.Other" matches no
			// fireKey and never counts.
			EventManager.Instance.pushEvent(LuaUtil.createGameEvent("Game.Count"), holder);
			EventManager.Instance.pushEvent(LuaUtil.createGameEvent("Game.Other"), holder);
			Assert.Equal(0, action.runs);
			Engine.RunFrames(1);
			Assert.Equal(1, action.runs);
			// This runs at once, but the action is still busy from the first event, so the count
			// stays at 1.
			EventManager.Instance.pushEventAndExcute(LuaUtil.createGameEvent("Game.Count"), holder);
			Assert.Equal(1, action.runs);

			// Once reset, the same immediate push runs it again: 1 becomes 2.
			action.reset();
			EventManager.Instance.pushEventAndExcute(LuaUtil.createGameEvent("Game.Count"), holder);
			Assert.Equal(2, action.runs);
		}

		[Fact]
		public void RepeatActionFiresAgainAfterFinishing()
		{
			var (holder, action, listener) = MakeTimingProcessor(ActionType.AT_REPEAT);

			EventManager.Instance.pushEventAndExcute(Tick(0.1f), holder);
			// A second Tick while the first is running does not add a second finish.
			EventManager.Instance.pushEventAndExcute(Tick(0.1f), holder);
			Engine.RunFrames(4);
			Assert.Empty(listener.finished);
			// The only finish comes between frames 4 and 10 of the run.
			Engine.RunFrames(6);
			Assert.Equal(new[] { "Game.Tick" }, listener.finished);
			// Twenty idle frames add no finish, so it fires again only when a new Tick arrives.
			Engine.RunFrames(20);
			Assert.Single(listener.finished);
			EventManager.Instance.pushEventAndExcute(Tick(0.1f), holder);
			Engine.RunFrames(10);

			Assert.Equal(new[] { "Game.Tick", "Game.Tick" }, listener.finished);
		}

		[Fact]
		public void ApplicationRunsQueuedExecutablesInOrderFiveAFrame()
		{
			List<int> ran = new List<int>();
			for (int i = 0; i < 12; i++)
			{
				// Each lambda needs its own copy of the index; capturing i would give every lambda
				// the loop's final value.
				int n = i;
				FennoDexApplication.FrameExcutable f = new FennoDexApplication.FrameExcutable();
				f.func = () => ran.Add(n);
				app.ExecutableStack.AddLast(f);
			}

			// With twelve queued, the frames run 5, then 5 more, then the last 2: counts 5, 10,
			// 12.
			Engine.RunFrames(1);
			Assert.Equal(new[] { 0, 1, 2, 3, 4 }, ran);
			Engine.RunFrames(1);
			Assert.Equal(10, ran.Count);
			Engine.RunFrames(1);
			Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 }, ran);
		}

		[Fact]
		public void SpecItemIsFoundById()
		{
			IGem gem = new IGem { Id = "g1", Icon = "red" };
			app.Config["spec"] = new Dictionary<string, Dictionary<string, object>>
			{
				{ "IGem", new Dictionary<string, object> { { "g1", gem } } }
			};

			Assert.Same(gem, FennoDexApplication.getSpecItem<IGem>("g1"));
			// An id missing from the IGem table gives null, and so does a type with no table at
			// all, as with IHero.
			Assert.Null(FennoDexApplication.getSpecItem<IGem>("g2"));
			Assert.Null(FennoDexApplication.getSpecItem<IHero>("h1"));
		}
	}
}
