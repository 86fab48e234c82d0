/*
 * Base for actions that show a confirm dialogue and react to its buttons. The first show pushes
 * the dialogue and wires its callbacks to onConfirm and onCancel; later calls only change the
 * text. hide pops it.
 */
using System;
using UnityEngine;
using FennoDex.Event;
using FennoDex.UI;

namespace FennoDex.Action {
    public class ConfirmAction : AbstractAction {
        public string dlgName = "CommonConfirm";
        private GameObject dlg = null;

        public void show(string text) {
            if (dlg == null) {
				dlg = UIManager.Instance.pushUI("Global", dlgName);
				// If the Global UI group gives no dialogue, the Launch group is tried next.
				if(dlg == null) {
					dlg = UIManager.Instance.pushUI("Launch", dlgName);
				}
                dlg.GetComponent<ConfirmDialogue>().confirmCallback = onConfirm;
                dlg.GetComponent<ConfirmDialogue>().cancelCallback = onCancel;
            }
            dlg.GetComponent<ConfirmDialogue>().Text = text;
        }

        public void hide(bool all = false) {
            if (dlg != null) {
                if (all) {
                    UIManager.Instance.popAllUI();
                } else {
                    UIManager.Instance.popUI();
                }
                // Clearing dlg makes the next show push a fresh dialogue.
                dlg = null;
            }
        }

        virtual protected void onConfirm() {

        }

        virtual protected void onCancel() {

        }
    }
}
