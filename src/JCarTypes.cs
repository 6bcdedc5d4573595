/*
 * Defines a wheel selector, where All (3) is Front (1) plus Back (2), and a car-state record.
 */
using UnityEngine;

public enum JWheelType { Front = 1, Back = 2, All = 3 }

public struct JCarPoint
{
    public Vector3 pos;
    public Quaternion rot;
    public Vector3 vel;
    public float accel;
    public float steer;
    public int gear;

}
