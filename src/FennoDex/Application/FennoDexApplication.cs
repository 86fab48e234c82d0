/*
 * Acts as the app-wide singleton component: Awake stores the instance, and static helpers reach it
 * through Instance. It keeps lazily created dictionaries for variables, constants, config and
 * singletons. The config entry "spec" holds spec tables keyed first by short type name and then by
 * id, and the getSpec helpers read them. Update runs queued FrameExcutable callbacks, at most five
 * per frame, and quits on Escape. It also stores the offset between the local and server clocks so
 * server time can be derived from the local clock.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FennoDex.Resource;
using FennoDex.Lua;
using FennoDex.Log;
using FennoDex.UI;
using FennoDex.Util;
using FennoDex.Event;
using FennoDex;
using TELROLIX.Native;

namespace FennoDex.Application {
    public class FennoDexApplication:MonoBehaviour {
        // 变量空间，游戏运行过程中存储有关的临时变量
        private Dictionary<string, object> _variables;
        // 常量空间，游戏运行过程中不会改变的数据
        private Dictionary<string, object> _constant;
        // 配置空间，所有因策划改变的数据，如游戏，语言包，规格表等
        private Dictionary<string, object> _config;
        // 单例空间，管理所有的单例
        private Dictionary<string, object> _singletons;
        // 执行堆栈
        private LinkedList<FrameExcutable> _stack = new LinkedList<FrameExcutable>();
        // 函数代理
        public delegate void EXECUTE();
        // 服务器当前时间
        private long _serverTime;
        // 服务器与本地的差值
        private long _timeSpan;
        // 使用过的图片和Md5的对应关系,单机模式内存缓存
        public Dictionary<string, string> File2MD5 {
            get {
                if (_File2MD5 == null) {
                    _File2MD5 = new Dictionary<string, string>();
                }
                return _File2MD5;
            }
        }
        private Dictionary<string, string> _File2MD5;
        // 框架实例
        private static FennoDexApplication _instance = null;
        #region res

        public void applicationDidReceiveMemoryWarning() {
        }

        public LinkedList<FrameExcutable> ExecutableStack {
            get {
                return _stack;
            }
        }

		void Awake() {
			// Each Awake overwrites the static field, so Instance returns the last
			// FennoDexApplication to wake.
			_instance = this;
            _instance.init();
        }

        public void clearExecutableStack() {
            ExecutableStack.Clear();
        }

        /// <summary>
        /// Update drains the queue only while this is 0.
        /// </summary>
        int times = 0;

        /// <summary>
        /// Per-frame budget of queued callbacks, refilled to 5 after each drain.
        /// </summary>
        int num = 5;
        void Update() {
            if (times == 0) {
                // Runs oldest first. Example: with 12 callbacks queued, three frames run 5, 5 and
                // then 2.
                while (ExecutableStack.Count != 0 && num > 0) {
                    FrameExcutable frame = ExecutableStack.First.Value;
                    frame.func();
                    ExecutableStack.RemoveFirst();
                    num--;
                }
                num = 5;
            }

            if (Input.GetKeyDown(KeyCode.Escape)) {
                FennoDex.Log.Logger.i("Escape key was pressed!");
                // Unity also reports the Android back button as Escape; quitting is handed to the
                // native layer.
                NativeCaller.quit();
            }
        }

		private void FixedUpdate() {
			// Re-sorts once per physics step, and only when LuaUtil has flagged the table as
			// needing it.
			if(LuaUtil.needUpdateSortTable) {
				LuaUtil.updateSortTable();
			}
		}

        /// <summary>
        /// A queued callback; Update runs func and then removes it from the head of
        /// ExecutableStack.
        /// </summary>
        public class FrameExcutable
        {
            public int id;
            public EXECUTE func;
        }
        #endregion
        public void releaseResource() {
            // Unloads assets that are no longer referenced and forces a managed collection; both
            // can stall a frame.
            Resources.UnloadUnusedAssets();
            System.GC.Collect();
        }

        /// <summary>
        /// 數據獲取請求
        /// </summary>
        public static FennoDexApplication Instance {
            get { return _instance; }
        }

        /// <summary>
        /// 根据id获取规格表定义。使用获取数据时请使用类名称作为参数
        /// </summary>
        /// <param name="id"></param>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static T getSpecItem<T>(string id) {
            // Spec tables are keyed by the type's short name. For com.model.bean.game.spec.ISkill,
            // ToString gives the full name, and its last dot-separated part, ISkill, is the key.
            string key = typeof(T).ToString();
            string[] hierarchy = key.Split('.');
            key = hierarchy[hierarchy.Length - 1];
            // Config["spec"] must exist and be a dictionary of dictionaries; otherwise the lookup
            // or the cast throws.
            Dictionary<string, Dictionary<string, object>> specs = (Dictionary<string, Dictionary<string, object>>)Instance.Config["spec"];
            if (specs.ContainsKey(key)) {
                Dictionary<string, object> instances = specs[key];
                if (instances.ContainsKey(id)) {
                    object obj = instances[id];
                    // A missing table or id returns default(T), which is null for the interface
                    // types used as T. A stored object of another type makes this cast throw.
                    return (T)obj;
                }
            }
            return default(T);
        }

        public static Dictionary<string, object>.KeyCollection getSpecKeys<T>() {
            string key = typeof(T).ToString();
            string[] hierarchy = key.Split('.');
            key = hierarchy[hierarchy.Length - 1];
            Dictionary<string, Dictionary<string, object>> specs = (Dictionary<string, Dictionary<string, object>>)Instance.Config["spec"];
            if (specs.ContainsKey(key)) {
                return specs[key].Keys;
            }
            // Returns null, not an empty collection, when T has no table.
            return null;
        }

        public static Dictionary<string, object>.ValueCollection getAllSpecItem<T>() {
            // Unlike the two helpers above, this returns null instead of throwing when no spec
            // data is loaded.
            if (!Instance.Config.ContainsKey("spec")) {
                return null;
            }

            string key = typeof(T).ToString();
            string[] hierarchy = key.Split('.');
            key = hierarchy[hierarchy.Length - 1];
            Dictionary<string, Dictionary<string, object>> specs = (Dictionary<string, Dictionary<string, object>>)Instance.Config["spec"];
            if (specs.ContainsKey(key)) {
                return specs[key].Values;
            }
            return null;
        }

        // 獲得游戲配置
        public Dictionary<string, object> Config {
            get {
                // Created on first access, so callers never get null; the stores below work the
                // same way.
                if (_config == null) {
                    _config = new Dictionary<string, object>();
                }
                return _config;
            }
        }

        // 獲得游戲常量
        public Dictionary<string, object> Constant {
            get {
                if (_constant == null) {
                    _constant = new Dictionary<string, object>();
                }
                return _constant;
            }
        }

        // 獲得游戲變量
        public Dictionary<string, object> Variables {
            get {
                if (_variables == null) {
                    _variables = new Dictionary<string, object>();
                }
                return _variables;
            }
        }

        // 獲得單例工作空間
        public Dictionary<string, object> Singletons {
            get {
                if (_singletons == null) {
                    _singletons = new Dictionary<string, object>();
                }
                return _singletons;
            }
        }
		
		/// <summary>
		/// Not created lazily: it stays null until something sets it.
		/// </summary>
		public Dictionary<string, string> Strings {
			get;
			set;
		}

        /// <summary>
        /// Stores offset = local minus server. Example: local 1,000,500 ms and server 1,000,000 ms
        /// give 500, and getGlobalTime then subtracts 500 from the local clock.
        /// </summary>
        public void setGlobalTime(long ms) {
            _serverTime = ms;
            _timeSpan = getLocalTime() - _serverTime;
        }

        public long getGlobalTime() {
            // Until setGlobalTime is called the offset is 0, so this equals the local time.
            long localTime = getLocalTime();
            return localTime - _timeSpan;
        }

        /// <summary>
        /// Applies the same offset to local wall-clock time, so the result is in the device's time
        /// zone, not UTC.
        /// </summary>
        public DateTime getGlobalDateTime() {
            return DateTime.Now.AddMilliseconds(-_timeSpan);
        }

        public long getLocalTime() {
            // Milliseconds since the Unix epoch, taken from UtcNow.
            long localTime = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
            return localTime;
        }

        /// <summary>
        /// 输入HHmmss，返回修正后的时间
        /// </summary>
        /// <param name="spectime"></param>
        /// <returns></returns>
        public long getSpecTime(string spectime) {
            // Builds a timestamp for today's local date. Example: "093000" becomes 09:30:00 today
            // and is converted to UTC epoch milliseconds. Input that is not exactly six HHmmss
            // digits makes ParseExact throw.
            string date = DateTime.Today.ToString("yyyyMMdd");
            string time = date + spectime;
            DateTime dateTime = DateTime.ParseExact(time, "yyyyMMddHHmmss", System.Globalization.CultureInfo.CurrentCulture);
            long ms = (long)(dateTime.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;

            // Shifted by the same offset as getGlobalTime, so the two values can be compared.
            return ms - _timeSpan;
        }
        /// <summary>
        /// 初始化对象
        /// </summary>
        protected void init() {			
        }

        public void go() {
			
        }

        private void processException(string condition, string stackTrace, LogType type) {
            if (type == LogType.Error || type == LogType.Exception) {
                FennoDex.Log.Logger.e(condition + "[" + stackTrace + "]");
            }
            FennoDex.Log.Logger.e(condition + "[" + stackTrace + "]");
        }

        /// <summary>
        /// 切换场景
        /// </summary>
        /// <param name="sceneName"></param>
        public static void switchScene(string sceneName, Dictionary<string, object> param = null) {
            // Announces the change as a Game.SwitchScene event carrying sceneName and, when given,
            // param; all pushed UI is then popped.
            GameEvent evt = LuaUtil.createGameEvent("Game.SwitchScene");
            evt.Param.Add("sceneName", sceneName);
            if(param != null) {
                evt.Param.Add("param", param);
            }
            EventManager.Instance.pushEvent(evt, FennoDexApplication.Instance.gameObject);
            UIManager.Instance.popAllUI();
        }

        public object getCurSceneCtrl()
        {
            // Throws if SceneCtrl is not stored in Variables; getCurSceneName likewise needs
            // current_scene and casts it to string.
            return Instance.Variables["SceneCtrl"];
        }

        public string getCurSceneName() {
            return (string)Instance.Variables["current_scene"];
        }
    }
}
