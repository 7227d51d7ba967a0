/*
 * Tests BradeVo's notice download against the local server fixture. Each test writes a feed file
 * into the fixture's folder with Serve, building the lines with Feed and Named. Download then runs
 * Init and Load and waits for IsLoading to turn false before reading Notifications. BradeVo is
 * static and PlayerPrefs outlast runs, so each notice name carries the instance's suffix, and
 * Names strips it so asserts compare short names.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Each download goes to the notice server stand-in on 127.0.0.1. PlayerPrefs.txt outlasts
    /// runs, so every notice name carries this test's own suffix.
    /// </summary>
    public class BradeVoTests : IClassFixture<NoticeServer>
    {
        private readonly NoticeServer _server;

        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own suffix; the "N"
        /// format gives 32 hex digits without dashes, which keeps keys such as "GalsaNor two" plus
        /// suffix apart between tests and runs.
        /// </summary>
        private readonly string _suffix = " " + Guid.NewGuid().ToString("N");

        public BradeVoTests(NoticeServer server)
        {
            _server = server;
        }

        /// <summary>
        /// A feed of notices; each takes its keys and values in turn.
        /// </summary>
        private static string Feed(params string[][] notices)
        {
            StringBuilder feed = new StringBuilder("Notices for the tests.\n");
            foreach (string[] notice in notices)
            {
                List<string> pairs = new List<string>();
                // Arguments come as key, value pairs: { "name", "a", "shows", "2" } adds the line
                // {"name": "a", "shows": "2"}; an odd count throws once notice[i + 1] runs past
                // the end.
                for (int i = 0; i < notice.Length; i += 2)
                {
                    pairs.Add("\"" + notice[i] + "\": \"" + notice[i + 1] + "\"");
                }
                feed.Append("{" + string.Join(", ", pairs) + "}\n");
            }
            return feed.ToString();
        }

        private string[] Named(string name, params string[] more)
        {
            // The name pair always comes first, so Named("b", "name", "again") yields a notice
            // that has name twice.
            List<string> notice = new List<string> { "name", name + _suffix };
            notice.AddRange(more);
            return notice.ToArray();
        }

        private void Serve(string feed, bool test = false)
        {
            // The test flag writes the file that a BradeVo inited with test true is expected to
            // fetch.
            File.WriteAllText(Path.Combine(_server.Folder, test ? "Notifications test.txt" : "Notifications.txt"), feed);
        }

        private List<BradeVo.GalsaNor> Download(string appName, bool test = false)
        {
            BradeVo.Init(appName, test);
            BradeVo.Load();
            // SpinUntil returns false after 20 seconds, which fails the assert instead of hanging
            // the run.
            Assert.True(SpinWait.SpinUntil(() => !BradeVo.IsLoading, 20000));
            return BradeVo.Notifications;
        }

        /// <summary>
        /// The names without this test's suffix, or the text of a notice with no name.
        /// </summary>
        private List<string> Names(List<BradeVo.GalsaNor> notices)
        {
            List<string> names = new List<string>();
            foreach (BradeVo.GalsaNor notice in notices)
            {
                names.Add(notice["name"] == null ? notice["text"] : notice["name"].Replace(_suffix, ""));
            }
            return names;
        }

        /// <summary>
        /// Two Loads in a row still give one parsed list; a second read returns the same instance
        /// even after SetCompleted, and only a fresh download drops the completed notice.
        /// </summary>
        [Fact]
        public void Load_DownloadsThenParsesOnceOnTheFirstRead()
        {
            Serve(Feed(Named("a")));
            BradeVo.Init("App");
            BradeVo.Load();
            BradeVo.Load();
            Assert.True(SpinWait.SpinUntil(() => !BradeVo.IsLoading, 20000));
            List<BradeVo.GalsaNor> notices = BradeVo.Notifications;
            Assert.Equal(new[] { "a" }, Names(notices));
            notices[0].SetCompleted();
            Assert.Same(notices, BradeVo.Notifications);
            Assert.Empty(Download("App"));
        }

        [Fact]
        public void NotInited_LoadAndLoadCoroutineOnlyWarn()
        {
            List<BradeVo.GalsaNor> before = BradeVo.Notifications;
            bool loaded = false;
            // Without an app name each of the two calls warns once, the coroutine ends at once
            // without calling back, and Notifications stays the same instance.
            BradeVo.Init(null);
            string log = Scene.Log(() =>
            {
                BradeVo.Load();
                Assert.False(BradeVo.LoadCoroutine(() => loaded = true).MoveNext());
            });
            // Split gives one piece more than there are matches, so two warnings give three
            // pieces.
            Assert.Equal(2, log.Split("BradeVo is not inited!").Length - 1);
            Assert.False(BradeVo.IsLoading);
            Assert.False(loaded);
            Assert.Same(before, BradeVo.Notifications);
        }

        [Fact]
        public void LoadCoroutine_YieldsTheDownloadThenCallsOnLoad()
        {
            Serve(Feed(Named("a")));
            BradeVo.Init("App");
            List<List<string>> loads = new List<List<string>>();
            IEnumerator coroutine = BradeVo.LoadCoroutine(() => loads.Add(Names(BradeVo.Notifications)));
            Assert.True(coroutine.MoveNext());
            WWW www = Assert.IsType<WWW>(coroutine.Current);
            // A loopback answer may already have come; IsLoading may be false only once it has.
            Assert.True(BradeVo.IsLoading || www.isDone);
            // The callback waits until the coroutine is stepped past the finished download; that
            // second MoveNext ends it and calls back exactly once.
            Assert.Empty(loads);
            Assert.True(SpinWait.SpinUntil(() => www.isDone, 20000));
            Assert.False(BradeVo.IsLoading);
            Assert.False(coroutine.MoveNext());
            Assert.Equal(new[] { new List<string> { "a" } }, loads);
        }

        [Fact]
        public void AppName_PicksTheNoticesForThisApp()
        {
            // Expected picks: no appName, an empty one or "App" keep the notice; "Other" and
            // "-App" drop it; "-Other" keeps it.
            Serve(Feed(Named("all"), Named("empty", "appName", ""), Named("mine", "appName", "App"),
                    Named("other", "appName", "Other"), Named("notMine", "appName", "-App"),
                    Named("notOther", "appName", "-Other")));
            Assert.Equal(new[] { "all", "empty", "mine", "notOther" }, Names(Download("App")));
        }

        [Fact]
        public void Shows_AreSeededOnceCountedAndDroppedAtZero()
        {
            string[] unnamed = { "text", "unnamed" };
            // The first download seeds "GalsaNor " plus the name from shows: two gets 2, while a
            // missing, non-numeric or zero value gives 1.
            Serve(Feed(Named("two", "shows", "2"), Named("missing"), Named("bad", "shows", "x"),
                    Named("zero", "shows", "0"), Named("completed", "shows", "9"), unnamed));
            List<BradeVo.GalsaNor> first = Download("App");
            Assert.Equal(new[] { "two", "missing", "bad", "zero", "completed", "unnamed" }, Names(first));
            Assert.Equal(2, PlayerPrefs.GetInt("GalsaNor two" + _suffix));
            Assert.Equal(1, PlayerPrefs.GetInt("GalsaNor missing" + _suffix));
            Assert.Equal(1, PlayerPrefs.GetInt("GalsaNor bad" + _suffix));
            Assert.Equal(1, PlayerPrefs.GetInt("GalsaNor zero" + _suffix));
            foreach (BradeVo.GalsaNor notice in first)
            {
                notice.SetShown();
            }
            // first[5] is the unnamed notice; though completed and shown, it comes back in both
            // later downloads.
            first[4].SetCompleted();
            first[5].SetCompleted();

            Serve(Feed(Named("two", "shows", "5"), Named("missing"), Named("completed", "shows", "9"), unnamed));
            // The feed's shows of 5 does not reseed two, which SetShown took from 2 to 1; missing
            // went from 1 to 0 and completed was marked, so only two and unnamed remain.
            List<BradeVo.GalsaNor> second = Download("App");
            Assert.Equal(new[] { "two", "unnamed" }, Names(second));
            Assert.Equal(1, PlayerPrefs.GetInt("GalsaNor two" + _suffix));
            second[0].SetShown();
            second[1].SetShown();
            // Showing two again takes it from 1 to 0, so the third download keeps only unnamed.
            Assert.Equal(new[] { "unnamed" }, Names(Download("App")));
        }

        [Fact]
        public void TestFeed_IsDownloadedWhenInitedWithTest()
        {
            Serve(Feed(Named("public")));
            Serve(Feed(Named("test")), true);
            Assert.Equal(new[] { "test" }, Names(Download("App", true)));
        }

        [Fact]
        public void ParseFailure_IsLoggedAndKeepsThePreviousList()
        {
            Serve(Feed(Named("a")));
            List<BradeVo.GalsaNor> before = Download("App");
            // The repeated name key makes the load fail: the exception is logged with its type
            // name and Notifications keeps the list from before.
            Serve(Feed(Named("b", "name", "again")));
            string log = Scene.Log(() => Assert.Same(before, Download("App")));
            Assert.Contains("ArgumentException", log);
        }
    }
}
