/*
 * Shows a floating status sprite with an animation, upright, and returns its GameObject to
 * CacheManager under its own name when the animation listener fires.
 */
using UnityEngine;
using FennoDex.Util;
using FennoDex.Cache;
using FennoDex.Resource;
using FennoDex.Controller;
public class BattleStateTextController : FrameController
{
    public Animator textAnimator;
    public tk2dSprite textSprite;
    public AnimationEventListener animEventListener;

    public void init(string spriteName, string animName)
    {
        transform.rotation = Quaternion.identity;
        textSprite.SetSprite(spriteName);
        textAnimator.Play(animName);
        animEventListener.callback = onAnimFinish;
    }

    public void onAnimFinish(string eve)
    {
        CacheManager.unloadGameObject(gameObject.name, gameObject.name, gameObject);
    }
}
