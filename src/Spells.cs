/*
 * Static helpers that move, rotate and scale a given GameObject through its Transform. The Move
 * and Rotate helpers that take a distance or an angle change the object relative to where it is
 * now. The "To" variants set absolute values, and the other Scale helpers add to the current
 * scale. Time exposes the frame's deltaTime so a caller can turn a per-second rate into a
 * per-frame step.
 */
using UnityEngine;

public static class Spells
{
    public static float Time()
    {
        return UnityEngine.Time.deltaTime;
    }

    public static void MoveTo(float x, float y, float z, GameObject T)
    {
        T.transform.position = new Vector3(x, y, z);
    }

    /// <summary>
    /// Translate defaults to local space, so a rotated object moves along its own x axis, not the
    /// world's.
    /// </summary>
    public static void MoveX(float distance, GameObject T)
    {
        T.transform.Translate(new Vector3(distance, 0, 0));
    }

    /// <summary>
    /// The gravity scale is set to zero only when the body is awake, and it stays zero after the
    /// move.
    /// </summary>
    public static void MoveY(float distance, GameObject T)
    {
        if (T.GetComponent<Rigidbody2D>() != null)
        {
            if (T.GetComponent<Rigidbody2D>().IsAwake())
            {
                T.GetComponent<Rigidbody2D>().gravityScale = 0;
            }
        }

        T.transform.Translate(new Vector3(0, distance, 0));

    }

    public static void MoveZ(float distance, GameObject T)
    {
        T.transform.Translate(new Vector3(0, 0, distance));
    }

    /// <summary>
    /// Keeps the current local x and y angles and replaces only the z angle, in degrees.
    /// </summary>
    public static void RotateTo(float angle, GameObject T)
    {
        T.transform.localRotation = Quaternion.Euler(T.transform.localEulerAngles.x, T.transform.localEulerAngles.y, angle);
    }

    /// <summary>
    /// Rotate with an axis and angle turns the object by that many degrees about its local axis.
    /// </summary>
    public static void RotateX(float angle, GameObject T)
    {
        T.transform.Rotate(new Vector3(1, 0, 0), angle);
    }

    public static void RotateY(float angle, GameObject T)
    {
        T.transform.Rotate(new Vector3(0, 1, 0), angle);
    }

    public static void RotateZ(float angle, GameObject T)
    {
        T.transform.Rotate(new Vector3(0, 0, 1), angle);
    }

    /// <summary>
    /// Adds to the current scale: a scale of 0.5 on (1, 1, 1) gives (1.5, 1.5, 1.5), and negative
    /// values shrink the object.
    /// </summary>
    public static void Scale3D(float scale, GameObject T)
    {
        T.transform.localScale += new Vector3(scale, scale, scale);
    }

    public static void Scale2D(float scale, GameObject T)
    {
        T.transform.localScale += new Vector3(scale, scale, 0.0f);
    }



    public static void ScaleTo(float scale, GameObject T)
    {
        T.transform.localScale = new Vector3(scale, scale, scale);
    }

    public static void ScaleX(float scale, GameObject T)
    {
        T.transform.localScale += new Vector3(scale, 0.0f, 0.0f);
    }

    public static void ScaleXTo(float scale, GameObject T)
    {
        // Keeps the current y scale but sets z to 0, unlike ScaleX, which leaves z unchanged.
        T.transform.localScale = new Vector3(scale, T.transform.localScale.y, 0.0f);
    }

    public static void ScaleY(float scale, GameObject T)
    {
        T.transform.localScale += new Vector3(0.0f, scale, 0.0f);
    }

    public static void ScaleYTo(float scale, GameObject T)
    {
        T.transform.localScale = new Vector3(T.transform.localScale.x, scale, 0.0f);
    }

    public static void ScaleZ(float scale, GameObject T)
    {
        T.transform.localScale += new Vector3(0.0f, 0.0f, scale);
    }
}
