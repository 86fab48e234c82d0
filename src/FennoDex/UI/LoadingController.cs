using UnityEngine;

namespace FennoDex.UI
{
    /// <summary>
    /// The loading bar shown while the game loads or downloads: a value from 0 to 1 and a tip line.
    /// </summary>
    public class LoadingController : MonoBehaviour
    {
        public float value;
        public string tips;

        public void show()
        {
            gameObject.SetActive(true);
        }

        public void hide()
        {
            gameObject.SetActive(false);
        }

        public void setValue(float v)
        {
            value = Mathf.Clamp01(v);
        }

        public void addValue(float v)
        {
            setValue(value + v);
        }

        public void ShowTips(string text)
        {
            tips = text;
            Debug.Log("loading: " + text);
        }
    }
}
