/*
 * Holds the droid's health and armor, and damage goes through armor first. On death it breaks off
 * the listed parts, plays the explosion effects, locks the engine and enables DiedEvent. Before
 * each part is moved, its parent, pose, kinematic flag and collider state are saved in history so
 * that Rebuild can restore it. Respawn refills both values and runs Start again, which rebuilds
 * the parts, unlocks the engine and resets the explosion.
 */
using UnityEngine;
using System.Collections;

public class Dr01dHeal : MonoBehaviour
{
    public GUIIndicator healIndicator;
    public GUIIndicator armorIndicator;
    public Collider[] removebleColliders;
    public Collider2D[] removebleColliders2D;
	public AudioSource boomAudio;
    public ParticleSystem boom;
    private ParticleSystem defaultBoom;
    public ParticleEmitter[] boomParts;
    public float maxHeal = 100;
    public float maxArmor = 100;
    public float heal = 100;
    public float armor = 100;
    public DiedEvent diedEvent;
    public bool god;
    /// <summary>
    /// This flag stops a second Die from saving the parts again and replaying the effects until
    /// Start clears it.
    /// </summary>
    private bool wasDied = false;
    /// <summary>
    /// Holds HistoryItem entries, one per detached part, and is emptied by every Rebuild.
    /// </summary>
    private ArrayList history = new ArrayList();

    /// <summary>
    /// A snapshot of one detachable part, taken just before Die moves it.
    /// </summary>
    class HistoryItem
    {
        public GameObject collider;
        public Transform parent;
        public Vector3 localPosition;
        public Quaternion localRotation;
        public bool wasKinematic;
        public bool wasColliderEnabled = false;

        public HistoryItem(GameObject collider, Transform parent, Vector3 localPosition, Quaternion localRotation)
        {
            this.collider = collider;
            this.parent = parent;
            this.localPosition = localPosition;
            this.localRotation = localRotation;
            // If an object carries both 3D and 2D components, the 2D value is read last and wins;
            // the same applies to the collider flag.
            if (collider.GetComponent<Rigidbody>() != null) {
                wasKinematic = collider.GetComponent<Rigidbody>().isKinematic;
            }
            if (collider.GetComponent<Rigidbody2D>() != null) {
                wasKinematic = collider.GetComponent<Rigidbody2D>().isKinematic;
            }
            if(collider.GetComponent<Collider>() != null){
                wasColliderEnabled = collider.GetComponent<Collider>().enabled;
            }
            if (collider.GetComponent<Collider2D>() != null) {
                wasColliderEnabled = collider.GetComponent<Collider2D>().enabled;
            }
        }
    }

    /// <summary>
    /// Runs at scene start and again from Respawn, so every step here has to be repeatable.
    /// </summary>
    void Start()
    {
        // Brings back the explosion that Die clears, so every life shows it.
        if (defaultBoom == null) defaultBoom = boom;
        boom = defaultBoom;
        wasDied = false;
        Emit(false);
        // Rebuild does nothing on the first start, when history is still empty.
        Rebuild();
        Dr01dEngine engine = GetComponent<Dr01dEngine>();
        if (engine != null)
        {
            // Stop clears any thrust left over from before death, and the unlock lets input drive
            // the droid again.
            engine.Stop();
            engine.SetLock(false);
        }
        if (healIndicator != null)
            healIndicator.maxValue = maxHeal;
        if (armorIndicator != null)
            armorIndicator.maxValue = maxArmor;
        if (diedEvent != null)
            diedEvent.enabled = false;    
        UpdateGUI();
    }

    void Rebuild()
    {
        for (var i = 0; i < history.Count; i++)
        {
            HistoryItem item = (HistoryItem)history[i];
            // The part is re-parented first because the saved position and rotation are local to
            // the original parent.
            item.collider.transform.parent = item.parent;
            item.collider.transform.localPosition = item.localPosition;
            item.collider.transform.localRotation = item.localRotation;
            if (item.collider.GetComponent<Rigidbody>() != null) {
                item.collider.GetComponent<Rigidbody>().isKinematic = item.wasKinematic;
            }
            if (item.collider.GetComponent<Rigidbody2D>() != null) {
                item.collider.GetComponent<Rigidbody2D>().isKinematic = item.wasKinematic;
            }
            if (item.collider.GetComponent<Collider>() != null) {
                item.collider.GetComponent<Collider>().enabled = item.wasColliderEnabled;
            }
            if (item.collider.GetComponent<Collider2D>() != null) {
                item.collider.GetComponent<Collider2D>().enabled = item.wasColliderEnabled;
            }
        }
        // Clearing means the next death saves fresh snapshots instead of adding to old ones.
        history.Clear();
    }

    public void Respawn()
    {
        wasDied = false;
        // Both values are refilled before Start so that UpdateGUI shows full bars and IsAlive is
        // true again.
        this.heal = maxHeal;
        this.armor = maxArmor;
        Start();
        if (diedEvent != null) {
            diedEvent.enabled = false;
        }
    }

    /// <summary>
    /// Armor takes damage first and any overflow spills into health: armor 10, heal 100 and damage
    /// 25 leave armor 0 and heal 85.
    /// </summary>
    public void Damage(float damage)
    {
        if (!god)
        {
            if (armor > 0)
            {
                armor -= damage;
                if (armor < 0)
                {
                    heal += armor;
                    armor = 0;
                }
            }
            else
            {
                heal -= damage;
            }
        }
        // In god mode nothing is subtracted, and Die returns at once.
        if (heal <= 0)
        {
            Die();
        }
        else
        {
            UpdateGUI();
        }
    }

    private void Detach(Collider removebleCollider)
    {

        // A HingeJoint is preferred over any other Joint, and zero break limits let the joint
        // break under any load.
        Joint bigJoint = removebleCollider.GetComponent<HingeJoint>();
        if (bigJoint == null)
        {
            bigJoint = removebleCollider.gameObject.GetComponent<Joint>();
        }
        if (bigJoint != null)
        {
            bigJoint.breakForce = 0f;
            bigJoint.breakTorque = 0f;
        }
        // The snapshot is taken before the part is re-parented or its physics changed, so Rebuild
        // can undo both.
        this.history.Add(new HistoryItem(removebleCollider.gameObject, removebleCollider.gameObject.transform.parent,
                        removebleCollider.gameObject.transform.localPosition,
                        removebleCollider.gameObject.transform.localRotation));
        removebleCollider.gameObject.transform.parent = gameObject.transform;
        removebleCollider.GetComponent<Rigidbody>().useGravity = true;
        removebleCollider.GetComponent<Rigidbody>().isKinematic = false;
        removebleCollider.enabled = true;
    }

    private void Detach(Collider2D removebleCollider)
    {
        this.history.Add(new HistoryItem(removebleCollider.gameObject, removebleCollider.gameObject.transform.parent,
                        removebleCollider.gameObject.transform.localPosition,
                        removebleCollider.gameObject.transform.localRotation));
        removebleCollider.gameObject.transform.parent = gameObject.transform;
        removebleCollider.GetComponent<Rigidbody2D>().isKinematic = false;
        removebleCollider.enabled = true;
    }
	
	/// <summary>
	/// Turns every legacy boom emitter on or off together, so Start stops them and Die starts them.
	/// </summary>
	private void Emit(bool value){
		foreach(ParticleEmitter boomPart in boomParts){
			boomPart.emit = value;
		}
	}
    public void Die()
    {
        if (god || wasDied) { return;}
        wasDied = true;
        // Both values are zeroed so IsAlive turns false even when Die is called directly with
        // health left, and that makes Dr01dEngine drop its thrust.
        this.armor = 0;
        this.heal = 0;
        UpdateGUI();
        foreach (Collider removebleCollider in removebleColliders)
        {
            Detach(removebleCollider);
        }
        foreach (Collider2D removebleCollider in removebleColliders2D)
        {
            Detach(removebleCollider);
        }
        if (boom != null)
        {
            boom.Play();
        }
		if(boomAudio != null){
			boomAudio.Play();
		}
        Dr01dEngine engine = GetComponent<Dr01dEngine>();
        if (engine != null)
        {
            engine.Stop();
            engine.SetLock(true);
        }
        this.Emit(true);
        // Nulled until Start, run again by Respawn, restores it.
        boom = null;
        // Enabling DiedEvent triggers its OnEnable, which leads to a respawn or a scene reload.
        if(diedEvent != null){
        	diedEvent.enabled = true;
        }
    }

    private void UpdateGUI()
    {
        if (healIndicator != null)
            healIndicator.currentValue = heal;
        if (armorIndicator != null)
            armorIndicator.currentValue = armor;
    }

    public bool IsAlive()
    {
        return heal > 0;
    }

    /// <summary>
    /// Health that overflows maxHeal goes to armor, capped at maxArmor. With heal 90, max 100 and
    /// an add of 30, heal becomes 100 and armor gains 20. An amount that fits also goes to armor in
    /// full: heal 50 plus 20 gives heal 70 and armor +20. A non-positive amount leaves armor alone.
    /// </summary>
    public void AddHeal(float newHeal)
    {
        heal += newHeal;
        if (heal > maxHeal)
        {
            newHeal = heal - maxHeal;
            heal = maxHeal;
        }
        if (newHeal > 0)
        {
            armor += newHeal;
            armor = Mathf.Min(armor, maxArmor);
        }
        UpdateGUI();
    }
}
