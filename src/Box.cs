/*
 * Boxes that react to freeze and burn calls by recolouring their sprite. A frozen metal box
 * becomes a static physics body, and a burned wooden box is destroyed. Start caches the
 * Rigidbody2D that the metal freeze changes.
 */
using UnityEngine;


public abstract class Box : MonoBehaviour
{
    protected Rigidbody2D BoxRigidbody;
    protected bool IsFrozen;
    protected GameObject This;

    abstract public void Freeze();
    abstract public void Burn();

    // Start is called before the first frame update
    void Start()
    {
        BoxRigidbody = GetComponent<Rigidbody2D>();
        IsFrozen = false;
        This = gameObject;
    }
}

public class MetalBox : Box
{
    public override void Freeze()
    {
        IsFrozen = true;
        GetComponent<SpriteRenderer>().color = Color.blue;
        // A static body no longer moves under gravity or forces.
        BoxRigidbody.bodyType = RigidbodyType2D.Static;
    }

    public override void Burn()
    {
        IsFrozen = false;
        GetComponent<SpriteRenderer>().color = Color.red;
    }
}

public class WoodBox : Box
{
    public override void Freeze()
    {
        IsFrozen = true;
        GetComponent<SpriteRenderer>().color = Color.blue;
    }

    public override void Burn()
    {
        IsFrozen = false;
        // Destroys the whole GameObject, not just this component.
        Destroy(this.gameObject);
    }
}
