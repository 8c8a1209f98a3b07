/*
 * Scrolls a background piece against the player's horizontal motion and jumps it forward once the
 * camera has passed it by a set distance.
 */
using UnityEngine;

public class BackgroundMove : MonoBehaviour
{

    public float MoveSpeed;
    Rigidbody2D Player;
    Rigidbody2D rig;
    public bool G1;
    public bool G2;
    public bool G3;
    public bool G4;

    float ImgLong;
    float OutLong;
    // Use this for initialization
    void Start()
    {
        rig = GetComponent<Rigidbody2D>();
        Player = GameObject.FindWithTag("Player").GetComponent<Rigidbody2D>();

        rig.gravityScale = 0;
        // The first true flag among G1 to G4 picks both distances; with none set, both stay 0.
        if (G1)
        {
            ImgLong = 34;
            OutLong = 34;
        }
        else if (G2)
            {
                ImgLong = 21;
                OutLong = 21;
            }
        else if (G3)
                {
                    ImgLong = 22;
                    OutLong = 22;
                }
        else if (G4)
                    {
                        ImgLong = 22;
                        OutLong = 22;
                    }
    }

    // Update is called once per frame
    void Update()
    {
        float SpeedX;
        // A player moving right at 4 with MoveSpeed 0.5 gives SpeedX 2, so the background drifts
        // left at 2.
        SpeedX = Player.velocity.x * MoveSpeed;
        rig.velocity = new Vector2(-SpeedX, 0);
        float outLong = Camera.main.transform.position.x - transform.position.x;
        // With G1, camera x 40 and object x 5 give 35, which reaches 34, so x becomes 5 + 102 =
        // 107.
        if (outLong >= OutLong)
        {
            transform.position = new Vector3(transform.position.x + ImgLong * 3, transform.position.y, 0);
        }
    }
}
