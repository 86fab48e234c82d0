using System.Collections.Generic;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.Util;
using UnityEngine;

namespace FennoDex.UI
{
    /// <summary>
    /// Keeps the stack of open screens under the UI root (uiAttach), the main-screen anchor
    /// (uiMainAttach), and the global overlays: waiting, loading, interaction and tutorial masks,
    /// the mask root and the scene-switch mask. Error and confirm dialogs are raised as events on
    /// the application object, whose PopErrorAction / PopConfirmDlgAction show them.
    /// </summary>
    public class UIManager : MonoBehaviour
    {
        public const string POP_CONFIRM_DLG = "Game.PopConfirmDlg";

        private static UIManager _instance;

        private static InteractionMaskController _waiting;
        private static InteractionMaskController _interactionMask;
        private static NewbMaskController _newbMask;
        private static LoadingController _loading;

        public static MaskRootController maskRoot;
        public static SwitchSceneMaskController switchSceneMask;

        public Transform uiAttach;
        public Transform uiMainAttach;
        public Transform uiPsRootAttach;
        public Transform uiPsRootRebirthHero;
        public Transform uiHeroUpAnchor;
        public Camera MainUICamera;

        private readonly List<GameObject> uiStack = new List<GameObject>();
        private readonly List<GameObject> friendStack = new List<GameObject>();
        private GameObject fireworks;

        /// <summary>
        /// The UI root of the scene; made under the application object, with its anchors, when the
        /// scene has none.
        /// </summary>
        public static UIManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    GameObject root = new GameObject("_UIManager");
                    if (FennoDexApplication.Instance != null)
                    {
                        root.transform.SetParent(FennoDexApplication.Instance.transform, false);
                    }
                    root.AddComponent<UIManager>();
                }
                return _instance;
            }
        }

        private void Awake()
        {
            _instance = this;
            if (uiAttach == null)
            {
                uiAttach = makeAnchor("UIAttach");
            }
            if (uiMainAttach == null)
            {
                uiMainAttach = makeAnchor("UIMainAttach");
            }
            if (uiPsRootAttach == null)
            {
                uiPsRootAttach = makeAnchor("UIPsRootAttach");
            }
            if (uiPsRootRebirthHero == null)
            {
                uiPsRootRebirthHero = makeAnchor("UIPsRootRebirthHero");
            }
            if (uiHeroUpAnchor == null)
            {
                uiHeroUpAnchor = makeAnchor("UIHeroUpAnchor");
            }
        }

        private Transform makeAnchor(string anchorName)
        {
            GameObject anchor = new GameObject(anchorName);
            anchor.transform.SetParent(transform, false);
            return anchor.transform;
        }

        /// <summary>
        /// Makes an overlay object with its controller, whose Awake registers it here.
        /// </summary>
        private static T makeOverlay<T>(string overlayName) where T : Component
        {
            GameObject go = new GameObject(overlayName);
            go.transform.SetParent(Instance.transform, false);
            return go.AddComponent<T>();
        }

        public static InteractionMaskController waiting
        {
            get
            {
                if (_waiting == null)
                {
                    _waiting = makeOverlay<WaitingController>("Waiting");
                }
                return _waiting;
            }
            set { _waiting = value; }
        }

        public static InteractionMaskController interactionMask
        {
            get
            {
                if (_interactionMask == null)
                {
                    _interactionMask = makeOverlay<InteractionMaskController>("InteractionMask");
                }
                return _interactionMask;
            }
            set { _interactionMask = value; }
        }

        public static NewbMaskController newbMask
        {
            get
            {
                if (_newbMask == null)
                {
                    _newbMask = makeOverlay<NewbMaskController>("NewbMask");
                }
                return _newbMask;
            }
            set { _newbMask = value; }
        }

        public static LoadingController loading
        {
            get
            {
                if (_loading == null)
                {
                    _loading = makeOverlay<LoadingController>("Loading");
                }
                return _loading;
            }
            set { _loading = value; }
        }

        /// <summary>
        /// Places a screen from a bundle on top of the stack under uiAttach; null when the bundle
        /// lacks it. Its UIController shows it (under its background, when it names one); the
        /// caller then initialises the controller. The screen it covers is hidden, with its
        /// background, until it is on top again, so its OnEnable takes up what the covering screen
        /// left in Variables.
        /// </summary>
        public GameObject pushUI(string bundleName, string uiName)
        {
            GameObject covered = getCurUI();
            GameObject ui = UINode.create(bundleName, uiName, uiAttach);
            if (ui != null)
            {
                uiStack.Add(ui);
                UIController ctrl = ui.GetComponent<UIController>();
                if (ctrl != null)
                {
                    ctrl.show();
                }
                if (covered != null)
                {
                    holder(covered).SetActive(false);
                }
            }
            return ui;
        }

        /// <summary>
        /// Places a screen and hands its UIController the event callback and the param.
        /// </summary>
        public static GameObject pushUI(string bundleName, string uiName, object param, UIController.callBack uiEvent = null)
        {
            GameObject ui = Instance.pushUI(bundleName, uiName);
            if (ui != null)
            {
                UIController ctrl = ui.GetComponent<UIController>();
                if (ctrl != null)
                {
                    ctrl.uiEvent = uiEvent;
                    ctrl.transData = param;
                    ctrl.init(param);
                }
            }
            return ui;
        }

        /// <summary>
        /// Closes the top count screens: a UIController screen through its hide (now, with its
        /// background, telling the guide); another is destroyed now when immediate, else at the
        /// frame's end. The screen left on top shows again.
        /// </summary>
        public void popUI(int count = 1, bool immediate = false)
        {
            for (int i = 0; i < count; i++)
            {
                cleanStack();
                if (uiStack.Count == 0)
                {
                    return;
                }
                GameObject top = uiStack[uiStack.Count - 1];
                uiStack.RemoveAt(uiStack.Count - 1);
                close(top, immediate);
            }
            // The screen now on top shows again.
            GameObject uncovered = getCurUI();
            if (uncovered != null && !holder(uncovered).activeSelf)
            {
                holder(uncovered).SetActive(true);
            }
        }

        public void popAllUI()
        {
            popUI(uiStack.Count, false);
        }

        /// <summary>
        /// The top open screen, or null.
        /// </summary>
        public GameObject getCurUI()
        {
            cleanStack();
            return uiStack.Count == 0 ? null : uiStack[uiStack.Count - 1];
        }

        public GameObject pushFriendUI(string uiName)
        {
            GameObject ui = UINode.create("Global", uiName, uiAttach);
            if (ui != null)
            {
                friendStack.Add(ui);
            }
            return ui;
        }

        /// <summary>
        /// Back home from a friend's home: the screens popFriendUI kept go back under the open
        /// ones, and the top screen shows; returns the top kept one, or null when none is kept.
        /// </summary>
        public GameObject pushFriendUI()
        {
            friendStack.RemoveAll(ui => ui == null);
            GameObject top = friendStack.Count == 0 ? null : friendStack[friendStack.Count - 1];
            uiStack.InsertRange(0, friendStack);
            friendStack.Clear();
            GameObject cur = getCurUI();
            if (cur != null && !holder(cur).activeSelf)
            {
                holder(cur).SetActive(true);
            }
            return top;
        }

        /// <summary>
        /// Off to a friend's home: the screens under the top one (the friend list under a friend's
        /// info) leave the stack hidden and are kept until pushFriendUI; the top one stays for the
        /// caller to close.
        /// </summary>
        public void popFriendUI()
        {
            cleanStack();
            while (uiStack.Count > 1)
            {
                GameObject ui = uiStack[0];
                uiStack.RemoveAt(0);
                holder(ui).SetActive(false);
                friendStack.Add(ui);
            }
        }

        /// <summary>
        /// Shows the fireworks effect over the screens, once.
        /// </summary>
        public void fireworksEffects()
        {
            if (fireworks == null)
            {
                fireworks = UINode.create("Global", "Fireworks", uiAttach);
            }
        }

        public void destroyFireworksEffects()
        {
            if (fireworks != null)
            {
                Destroy(fireworks);
                fireworks = null;
            }
        }

        /// <summary>
        /// Raises the localized error message (with its placeholder values) as an error dialog.
        /// </summary>
        public void popErrorDlg(string message, params object[] param)
        {
            GameEvent e = LuaUtil.createGameEvent(FrameworkEventType.COMMON_ERROR);
            e.Param.Add("message", message);
            if (param != null && param.Length > 0)
            {
                e.Param.Add("param", param);
            }
            EventManager.Instance.pushEventAndExcute(e, FennoDexApplication.Instance.gameObject);
        }

        /// <summary>
        /// Raises a confirm dialog: the localized message, the callbacks of its two buttons, and
        /// the dialog prefab to use.
        /// </summary>
        public void popConfirmDlg(string message, PopConfirmDlgAction.callBack confirm, PopConfirmDlgAction.callBack cancel = null, string dlgName = "CommonConfirm", params object[] param)
        {
            GameEvent e = LuaUtil.createGameEvent(POP_CONFIRM_DLG);
            e.Param.Add("message", message);
            e.Param.Add("confirm", confirm);
            e.Param.Add("cancel", cancel);
            e.Param.Add("dlgName", dlgName);
            if (param != null && param.Length > 0)
            {
                e.Param.Add("param", param);
            }
            EventManager.Instance.pushEventAndExcute(e, FennoDexApplication.Instance.gameObject);
        }

        private void cleanStack()
        {
            uiStack.RemoveAll(ui => ui == null);
        }

        /// <summary>
        /// What shows or hides a stacked screen: the background it sits under, or the screen.
        /// </summary>
        private GameObject holder(GameObject ui)
        {
            Transform parent = ui.transform.parent;
            return parent != null && parent != uiAttach ? parent.gameObject : ui;
        }

        private static void close(GameObject ui, bool immediate)
        {
            UIController ctrl = ui.GetComponent<UIController>();
            if (ctrl != null)
            {
                ctrl.hide(delegate { });
                return;
            }
            ui.transform.parent = null;
            if (immediate)
            {
                DestroyImmediate(ui);
            }
            else
            {
                Destroy(ui);
            }
        }
    }
}
