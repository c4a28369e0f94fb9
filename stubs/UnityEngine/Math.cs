// Stands in for Unity's Vector2, Vector3, Quaternion and Rect: the members the game reads.
namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Quaternion
    {
        /// <summary>
        /// Holds no components in this stub, unlike Unity, whose identity is the rotation (0, 0, 0,
        /// 1).
        /// </summary>
        public static Quaternion identity = new Quaternion();
    }

    public struct Rect
    {
        public float x, y, width, height;

        public float xMin { get { return x; } }
        public float xMax { get { return x + width; } }
        public float yMin { get { return y; } }
        public float yMax { get { return y + height; } }
    }
}
