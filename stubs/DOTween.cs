// Stand-in for DOTween's DG.Tweening: nothing draws the frames between, so a move or a jump leaves the
// transform at its end point at once, and a shake, which ends where it began, leaves it as it was.
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static void DOMove(this Transform target, Vector3 endValue, float duration) => target.position = endValue;

        public static void DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration) => target.position = endValue;

        public static void DOShakeScale(this Transform target, float duration, float strength, int vibrato, float randomness, bool fadeOut) { }

        public static void DOShakeRotation(this Transform target, float duration, float strength, int vibrato, float randomness, bool fadeOut) { }
    }
}
