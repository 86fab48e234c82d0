/*
 * Copies the public color onto the tk2dSprite on the same GameObject every frame, so animating
 * color drives the sprite's tint.
 */
using UnityEngine;

namespace FennoDex.Animation {
    public class Tk2dSpriteColorAnimation : MonoBehaviour {
        private tk2dSprite sprite;
        public Color color;

        private void Start() {
            sprite = gameObject.GetComponent<tk2dSprite>();
        }

        private void Update() {
            if (sprite != null) {
                sprite.color = color;
            }
        }
    }
}
