using UnityEngine;
using FennoDex.Controller;

/// <summary>
/// An object dropped in battle, such as a bubble or a chest. initParabola throws it out of a role:
/// it flies up and falls under gravity until it reaches the ground (the height of the anchor it was
/// given), where hasTouchGround becomes true. Collecting it (onClick in a subclass) sends it in a
/// straight line to its target with initLinear; on arrival it is handed back to the battle
/// (BattleController.destroyDropObject), which resets it and pools or hides it.
/// </summary>
public class DropObjectController : FrameController
{
	/// <summary>Shows the drop; initParabola sets its sprite.</summary>
	public tk2dSprite sprite;
	/// <summary>The burst played by boom.</summary>
	public ParticleSystem boomEffect;
	/// <summary>Upward speed the drop is thrown with, in units per second.</summary>
	public float throwSpeed = 600f;
	/// <summary>Largest sideways speed of the throw; each throw picks one between -throwRange and throwRange.</summary>
	public float throwRange = 200f;
	/// <summary>Pull of gravity while falling, in units per second squared.</summary>
	public float gravity = 2000f;
	/// <summary>Speed of the straight flight to the target, in units per second.</summary>
	public float flySpeed = 1500f;

	/// <summary>The battle the drop belongs to; it takes the drop back when the flight ends.</summary>
	public BattleController battleCtrl { get; set; }

	/// <summary>Set by a subclass once the drop has been collected, so it is collected only once.</summary>
	public bool hasCollected { get; set; }

	/// <summary>True once the thrown drop has landed.</summary>
	public bool hasTouchGround { get; private set; }

	private bool falling;
	private bool flying;
	private float groundY;
	private Vector3 velocity;
	private Vector3 endPos;
	private Vector3 direction;

	/// <summary>
	/// Throws the drop out of startPos (a world position), showing spriteName. It falls until it
	/// reaches the height of ground.
	/// </summary>
	public void initParabola(string spriteName, GameObject ground, Vector3 startPos)
	{
		reset();
		if (sprite != null) {
			sprite.SetSprite(spriteName);
		}
		transform.position = startPos;
		groundY = ground.transform.position.y;
		velocity = new Vector3(Random.Range(-throwRange, throwRange), throwSpeed, 0f);
		falling = true;
	}

	/// <summary>
	/// Sends the drop in a straight line to endPos (a world position; z is kept). Returns false,
	/// changing nothing, when the drop is already on its way.
	/// </summary>
	public bool initLinear(Vector3 endPos)
	{
		if (flying) {
			return false;
		}
		falling = false;
		this.endPos = new Vector3(endPos.x, endPos.y, transform.position.z);
		direction = this.endPos - transform.position;
		direction.Normalize();
		flying = true;
		return true;
	}

	/// <summary>
	/// Collects the drop with no target: it stays where it is and is handed back to the battle on
	/// the next frame. Returns false when the drop is already on its way.
	/// </summary>
	public bool setNull()
	{
		return initLinear(transform.position);
	}

	/// <summary>
	/// Plays the burst in the given colour.
	/// </summary>
	public void boom(float r, float g, float b, float a)
	{
		if (boomEffect != null) {
			boomEffect.startColor = new Color(r, g, b, a);
			boomEffect.Play();
		}
	}

	public override void reset()
	{
		hasCollected = false;
		hasTouchGround = false;
		falling = false;
		flying = false;
		if (boomEffect != null) {
			boomEffect.Stop();
		}
	}

	/// <summary>
	/// Moves the drop by one frame of scaled time, so a paused battle (time scale 0) freezes it.
	/// </summary>
	protected void Update()
	{
		float dt = Time.deltaTime;
		if (falling) {
			velocity.y -= gravity * dt;
			Vector3 pos = transform.position + velocity * dt;
			if (velocity.y < 0 && pos.y <= groundY) {
				pos.y = groundY;
				falling = false;
				hasTouchGround = true;
			}
			transform.position = pos;
		} else if (flying) {
			Vector3 pos = transform.position + direction * (flySpeed * dt);
			// Arrived once no distance is left along the direction of flight.
			if (Vector3.Dot(endPos - pos, direction) <= 0) {
				transform.position = endPos;
				flying = false;
				battleCtrl.destroyDropObject(this);
			} else {
				transform.position = pos;
			}
		}
	}
}
