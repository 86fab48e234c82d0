using UnityEngine;

namespace FennoDex.UI
{
    /// <summary>
    /// The controller of a confirm dialog prefab: the message label, and the confirm and cancel
    /// buttons, whose clicks call the callbacks the ConfirmAction set.
    /// </summary>
    public class ConfirmDialogue : MonoBehaviour
    {
        public delegate void DialogueCallback();

        public UILabel textLabel;
        public DialogueCallback confirmCallback;
        public DialogueCallback cancelCallback;
        private string text;

        public string Text
        {
            get { return text; }
            set
            {
                text = value;
                if (textLabel != null)
                {
                    textLabel.text = value;
                }
            }
        }

        public void onConfirm()
        {
            if (confirmCallback != null)
            {
                confirmCallback();
            }
        }

        public void onCancel()
        {
            if (cancelCallback != null)
            {
                cancelCallback();
            }
        }
    }
}
