// Unity stand-in.
namespace UnityEngine;

public struct Vector3
{
	public float x, y, z;

	public Vector3(float a_x, float a_y, float a_z) => (x, y, z) = (a_x, a_y, a_z);

	public static Vector3 right => new Vector3(1f, 0f, 0f);

	public static Vector3 operator +(Vector3 a_left, Vector3 a_right) => new Vector3(a_left.x + a_right.x, a_left.y + a_right.y, a_left.z + a_right.z);
	public static Vector3 operator -(Vector3 a_left, Vector3 a_right) => a_left + a_right * -1f;
	public static Vector3 operator *(Vector3 a_vector, float a_factor) => new Vector3(a_vector.x * a_factor, a_vector.y * a_factor, a_vector.z * a_factor);
}
