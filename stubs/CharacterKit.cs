// Stand-in for the character kit the AI scripts stand on: CharacterMotor drives a Rigidbody,
// TriggerParent tells what stays in its trigger, and PlayerMove is only named as a field's type.
using System;
using UnityEngine;

public class CharacterMotor : MonoBehaviour
{
    bool driven;

    // Pushes toward the destination until within stopDistance.
    public void MoveTo(Vector3 destination, float acceleration, float stopDistance, bool ignoreY)
    {
        Vector3 to = destination - transform.position;
        if (ignoreY) to.y = 0;
        if (to.magnitude <= stopDistance) return;
        driven = true;
        rigidbody.AddForce(to.normalized * acceleration, ForceMode.Acceleration);
    }

    // Caps the speed at maxSpeed; a body that MoveTo did not drive slows by deceleration.
    public void ManageSpeed(float deceleration, float maxSpeed, bool ignoreY)
    {
        Rigidbody rb = rigidbody;
        Vector3 v = rb.velocity;
        if (ignoreY) v.y = 0;
        float speed = v.magnitude;
        if (!driven) speed = Mathf.MoveTowards(speed, 0, deceleration * Time.deltaTime);
        speed = Math.Min(speed, maxSpeed);
        v = v.normalized * speed;
        rb.velocity = new Vector3(v.x, ignoreY ? rb.velocity.y : v.y, v.z);
        driven = false;
    }

    // Turns the heading toward the velocity's, by turnSpeed of the difference each second.
    public void RotateToVelocity(float turnSpeed, bool ignoreY)
    {
        Vector3 v = rigidbody.velocity;
        if (Math.Abs(v.x) + Math.Abs(v.z) < 0.01f) return;
        Quaternion q = transform.rotation;
        double yaw = 2 * Math.Atan2(q.y, q.w) * 180 / Math.PI;
        double turn = (Math.Atan2(v.x, v.z) * 180 / Math.PI - yaw + 540) % 360 - 180;
        yaw = (yaw + turn * Mathf.Clamp01(turnSpeed * Time.deltaTime) + 540) % 360 - 180;
        transform.rotation = Quaternion.Euler(0, (float)yaw, 0);
    }
}

public class TriggerParent : MonoBehaviour
{
    public bool collided;
    public GameObject hitObject;

    void OnTriggerEnter(Collider other)
    {
        collided = true;
        hitObject = other.gameObject;
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject == hitObject) collided = false;
    }
}

public class PlayerMove : MonoBehaviour { }
