using UnityEngine;

public static class TransformExtensions
{
    public static void LookAt2D(this Transform self, Transform target, Vector2 forward)
    {
        LookAt2D(self, target.position, forward);
    }

    /// <param name="forward">"up" or "right"</param>
    public static void LookAt2D(this Transform self, Vector3 target, Vector2 forward)
    {
        var diff = GetForwardDiffPoint(forward);
        var d = target - self.position;
        var angle = Mathf.Atan2(d.y, d.x) * Mathf.Rad2Deg;
        // Rotates about Z only. With forward up, a target directly right gives 0 - 90 = -90
        // degrees.
        self.rotation = Quaternion.AngleAxis(angle - diff, Vector3.forward);
    }

    /// <summary>True when the object no longer exists or is inactive.</summary>
    public static bool ExistorActive(this GameObject self)
    {
        return self == null || !self.activeInHierarchy;
    }

    private static float GetForwardDiffPoint(Vector2 forward)
    {
        if (forward.Equals(Vector2.up))
        {
            return 90;
        }
        if (forward.Equals(Vector2.right))
        {
            return 0;
        }
        // Any vector other than up or right gets no offset, the same as right.
        return 0;
    }
}
