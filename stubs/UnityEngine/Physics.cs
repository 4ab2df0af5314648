// Stand-in for the Unity engine: a plain physics step of falling spheres against fixed boxes.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Physics
	{
		private const float SPHERE_RADIUS = 0.5f;

		// How far a sphere may move off a box and still touch it, so that a sphere pushed out
		// onto a box's face begins no second contact.
		private const float CONTACT_OFFSET = 0.01f;

		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		/// <summary>
		/// Moves each body that is not kinematic and tests its sphere against every box.
		/// </summary>
		internal static void step()
		{
			List<BoxCollider> boxes = new List<BoxCollider>();
			foreach(GameObject item in Player.objects)
			{
				if(item.activeSelf && item.GetComponent<BoxCollider>() != null)
				{
					boxes.Add(item.GetComponent<BoxCollider>());
				}
			}

			foreach(GameObject item in Player.objects.ToArray())
			{
				Rigidbody body = item.GetComponent<Rigidbody>();
				SphereCollider sphere = item.GetComponent<SphereCollider>();
				if(!item.activeSelf || body == null)
				{
					continue;
				}
				if(body.isKinematic)
				{
					// A kinematic body takes part in no contact: it begins anew once it moves again.
					if(sphere != null)
					{
						sphere.touching.Clear();
					}
					continue;
				}

				if(body.useGravity)
				{
					body.velocity += gravity * Time.deltaTime;
				}
				item.transform.position += body.velocity * Time.deltaTime;

				if(sphere != null)
				{
					foreach(BoxCollider box in boxes)
					{
						collide(sphere, body, box);
					}
				}
			}
		}

		private static void collide(SphereCollider sphere, Rigidbody body, BoxCollider box)
		{
			Vector3 centre = sphere.transform.position;
			Vector3 boxCentre = box.transform.position;
			Vector3 half = box.transform.localScale * 0.5f;
			Vector3 closest = new Vector3(System.Math.Clamp(centre.x, boxCentre.x - half.x, boxCentre.x + half.x),
				System.Math.Clamp(centre.y, boxCentre.y - half.y, boxCentre.y + half.y),
				System.Math.Clamp(centre.z, boxCentre.z - half.z, boxCentre.z + half.z));
			float distance = (centre - closest).magnitude;

			if(distance > SPHERE_RADIUS + CONTACT_OFFSET)
			{
				sphere.touching.Remove(box);
				return;
			}
			if(sphere.touching.Contains(box))
			{
				return;
			}
			sphere.touching.Add(box);

			// A sphere whose centre went into the box is put back out over its top.
			Vector3 normal = Vector3.up;
			if(distance > 0f)
			{
				normal = (centre - closest) / distance;
			}
			else
			{
				closest.y = boxCentre.y + half.y;
			}
			sphere.transform.position = closest + normal * SPHERE_RADIUS;

			float intoBox = Vector3.Dot(body.velocity, normal);
			if(intoBox < 0f)
			{
				body.velocity -= normal * intoBox;
			}

			Player.sendAll(sphere.gameObject, "OnCollisionEnter", new Collision(box.gameObject));
		}
	}

	public enum RigidbodyConstraints { None = 0, FreezeRotation = 112 }

	public sealed class Rigidbody : Component
	{
		private bool _isKinematic;

		public Vector3 velocity { get; set; }

		public bool useGravity { get; set; } = true;

		/// <summary>
		/// A kinematic body stays where it is: turning it on clears the velocity.
		/// </summary>
		public bool isKinematic
		{
			get { return _isKinematic; }
			set
			{
				_isKinematic = value;
				if(value)
				{
					velocity = Vector3.zero;
				}
			}
		}

		public RigidbodyConstraints constraints { get; set; }

		/// <summary>
		/// Rotation is not simulated.
		/// </summary>
		public void AddTorque(Vector3 torque)
		{
		}
	}

	public class Collider : Component
	{
		public PhysicMaterial material { get; set; }
	}

	/// <summary>
	/// An axis-aligned box, one unit a side times the object's scale.
	/// </summary>
	public sealed class BoxCollider : Collider
	{
	}

	public sealed class SphereCollider : Collider
	{
		internal readonly List<BoxCollider> touching = new List<BoxCollider>();
	}

	/// <summary>
	/// Carried, not used.
	/// </summary>
	public sealed class PhysicMaterial : Object
	{
	}

	public sealed class Collision
	{
		internal Collision(GameObject other)
		{
			gameObject = other;
		}

		public GameObject gameObject { get; private set; }
	}
}
