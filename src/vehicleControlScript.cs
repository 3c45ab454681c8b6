/*
 * Drivable vehicle that carries the player, runs on fuel and drives from the horizontal input
 * axis. Update keeps the player pinned above the car, lifts the car once when an object is found
 * for "wheel", and refills the fuel whenever newFuel changes while an engine is fitted.
 * FixedUpdate turns input into horizontal velocity only while the player is aboard and fuel is
 * left.
 */
using UnityEngine;

public class vehicleControlScript : MonoBehaviour {
    
    
    private float carMaxSpeed = 30;
    private float speedAdditive = 5;
    private float speedDecriment = 1.2f;
    private float jumpForce = 300;
    public float newFuel;
    private float fuelMax;
    private float currFuel;
    public bool inVehicle;
    public bool hasEngine;
    private GameObject player;
    private Rigidbody2D rigi;
    private bool negativeMove;
    private bool hasLifted;

    // Start is called before the first frame update
    void Start()
    {
        player = uni.objSrch("Player");
        fuelMax = 0;
        inVehicle = false;
        hasEngine = false;
        rigi = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if(inVehicle == true){
            player.transform.position = gameObject.transform.position + new Vector3(0, 0.50f, 0);
        }

        // hasLifted limits this to a single 3-unit lift, even though the search repeats every
        // frame.
        if(uni.objSrch("wheel") != null && hasLifted == false){
            transform.position = transform.position + new Vector3(0,3,0);
            hasLifted = true;
        }

        // Setting newFuel refills the tank only once hasEngine is true; fuelMax records the value
        // last applied, so an unchanged newFuel does not refill again.
        if(newFuel != fuelMax && hasEngine == true){
            fuelMax = newFuel;
            currFuel = newFuel;
        }
    }

    void FixedUpdate(){
        if(inVehicle == true && currFuel > 0){
                        float x = 0;
            x = Input.GetAxis ("Horizontal");
            // Fuel is spent only when the car reverses direction, and zero input never counts as a
            // reversal; the sprite is mirrored by negating its x scale.
            if((negativeMove == true && x > 0) || (negativeMove == false && x < 0)){
                currFuel = currFuel -1;
                transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
                negativeMove = !negativeMove;
            //direction changed
            }
            // The speed is clamped to ±30 and then divided by 1.2. With full right input, a
            // velocity of 30 gives 35, which is clamped to 30 and leaves 25. Holding the input
            // settles at 25, since (25 + 5) / 1.2 = 25.
            float curSpeed = rigi.velocity.x + x*speedAdditive;
            if(curSpeed > carMaxSpeed){
                curSpeed = carMaxSpeed;
            }
            if(curSpeed < -carMaxSpeed){
                curSpeed = -carMaxSpeed;
            }
            // With no input, the division alone makes the speed decay by a factor of 1.2 each
            // physics step.
            rigi.velocity = new Vector2(curSpeed/speedDecriment, rigi.velocity.y);
        }
    }

}
