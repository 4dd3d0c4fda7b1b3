/*
 * Moves one enemy shell each frame. While it is above the water line, it flies forward at a fixed
 * speed and falls ever faster. If it comes close to the player's ship, it damages the ship, spawns
 * explosion and splash effects and destroys itself. Once it reaches the water it stops moving,
 * splashes once and destroys itself after three seconds. Start must run before Update, because
 * Update relies on the player's ship and the optional trail child that Start looks up.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class bomb_control : MonoBehaviour
{
    /// <summary>
    /// Start overwrites this with the scene object named myyamato, so any value set in the
    /// inspector is replaced.
    /// </summary>
    public GameObject g_user_battleship;
    /// <summary>
    /// Set only when Start finds a child of that name; enemy_houdan_trace_enable records whether it
    /// exists.
    /// </summary>
    public GameObject g_enemy_houdan_trace;
    public GameObject prefab_water_trail;
    public GameObject prefab_water_pile;
    public GameObject prefab_explosion;
    public GameObject prefab_smoke;

    /// <summary>
    /// Seconds since Start. It grows every frame and sets the downward speed, so the fall speeds up
    /// over time.
    /// </summary>
    float topedo_all_time;
    float move_speed_horizontal;
    float move_speed_vertical;
    float water_level;
    float move_speed_in_water;
    float gravity_acceleration;
    float water_in_timer;
    /// <summary>
    /// Integer flags used as booleans: 1 means on, 0 means off.
    /// </summary>
    int water_in_once_ena;
    int hit_enable;
    int enemy_houdan_trace_enable;


    void Start()
    {
        g_user_battleship = GameObject.Find("myyamato");
        topedo_all_time = 0f;
        move_speed_horizontal = 30f;
        move_speed_vertical = 0f;
        water_level = 4f;
        move_speed_in_water = 15f;
        gravity_acceleration = 5f;
        water_in_once_ena = 1;
        water_in_timer = 0f;
        hit_enable = 1;
        enemy_houdan_trace_enable = 0;

        //子オブジェクトに割り当てた火の玉がもし残った場合－消すことが出来ないので親から切り離してから親を削除する
        if (transform.Find("enemy_houdan_trace") != null)
        {
            g_enemy_houdan_trace = transform.Find("enemy_houdan_trace").gameObject;
            enemy_houdan_trace_enable = 1;

        }
        else
        {
            enemy_houdan_trace_enable = 0;
        }
    }


    void Update()
    {
        topedo_all_time += Time.deltaTime;
        // The flight branch runs while the shell is more than 0.2 above water_level, which is 4.2
        // with the values from Start. At or below that height the splash branch runs instead, and
        // the shell no longer moves.
        if (this.transform.position.y > water_level + 0.2f)
        {
            //水を出る前の移動方向
            if (hit_enable == 1)
            {
                // Forward motion is 30 units per second, and the downward speed is elapsed time
                // times 5, so after 2 seconds the shell drops 10 units per second. Once hit_enable
                // is cleared, the shell stops moving.
                transform.position += this.transform.forward * move_speed_horizontal * Time.deltaTime + new Vector3(0, -topedo_all_time * gravity_acceleration * Time.deltaTime, 0);
            }

            //自分の船舶との距離
            float distance_with_user = (Vector3.Distance(transform.position, g_user_battleship.transform.position));

            //近かったらぶつかり判定
            if (distance_with_user < 120 && hit_enable == 1)
            {
                // The ship is approximated by seven spheres along its forward axis: radius 20 at
                // the centre and at 20 and 40 either way, radius 10 at 60 ahead and radius 15 at
                // 65 behind. The outer 120-unit check skips these tests for shells far from the
                // ship.
                if
                (
                    distance_with_user < 20 ||
                    Vector3.Distance(transform.position, g_user_battleship.transform.position + g_user_battleship.transform.forward * 20) < 20 ||
                    Vector3.Distance(transform.position, g_user_battleship.transform.position - g_user_battleship.transform.forward * 20) < 20 ||
                    Vector3.Distance(transform.position, g_user_battleship.transform.position + g_user_battleship.transform.forward * 40) < 20 ||
                    Vector3.Distance(transform.position, g_user_battleship.transform.position - g_user_battleship.transform.forward * 40) < 20 ||
                    Vector3.Distance(transform.position, g_user_battleship.transform.position + g_user_battleship.transform.forward * 60) < 10 ||
                    Vector3.Distance(transform.position, g_user_battleship.transform.position - g_user_battleship.transform.forward * 65) < 15
                 )
                {
                    // Cleared first, so this shell damages the ship at most once.
                    hit_enable = 0;
                    //自分の船が爆発する
                    Instantiate(prefab_explosion, transform.position + new Vector3(0, -10, 0), Quaternion.LookRotation(new Vector3(this.transform.position.x, 1000000f, this.transform.position.z)));
                    // Both effects use a rotation looking toward (x, 1000000, z), which points
                    // nearly straight up.
                    Instantiate(prefab_water_pile, transform.position + new Vector3(0, 3, 0), Quaternion.LookRotation(new Vector3(this.transform.position.x, 1000000f, this.transform.position.z)));
                    //味方の船とぶつかったらダメージ
                    //大和守りの能力が有効な場合はダメージが少なく
                    if (game_manager.gamegod_ads_privilege3 == 72)//"JAPANLOVEPEACE"の場合
                    {
                        // Damage is a random 0 to 7 hit points, scaled to 0 to 4.9 when the
                        // privilege value matches.
                        g_user_battleship.GetComponent<ship_navigate>().ship_HP -= 7f * 0.7f * Random.value;
                    }
                    else
                    {
                        g_user_battleship.GetComponent<ship_navigate>().ship_HP -= 7f * Random.value;
                    }



                    if (enemy_houdan_trace_enable == 1)
                    {
                        // The trail is detached before Destroy so it is not destroyed along with
                        // this shell; it is parked far below the scene rather than deleted.
                        g_enemy_houdan_trace.transform.parent = null;
                        g_enemy_houdan_trace.transform.position = new Vector3(0, -10000f, 0);
                    }
                    //砲弾を消す
                    Destroy(this.gameObject);
                }
            }
        }
        else
        {
            //ぶくぶくの水しぶき
            if (water_in_once_ena == 1 && hit_enable == 1)
            {
                // Cleared so that the splash spawns only on the first frame in the water.
                water_in_once_ena = 0;
                Instantiate(prefab_water_pile, transform.position + new Vector3(0, 3, 0), Quaternion.LookRotation(new Vector3(this.transform.position.x, 1000000f, this.transform.position.z)));
            }
            water_in_timer += Time.deltaTime;
            // After three seconds in the water, the trail is parked the same way as on a hit and
            // the shell is removed.
            if (water_in_timer > 3)
            {
                //水に入ってから3秒経ったら消す
                if (enemy_houdan_trace_enable == 1)
                {
                    g_enemy_houdan_trace.transform.parent = null;
                    g_enemy_houdan_trace.transform.position = new Vector3(0, -10000f, 0);
                }
                //砲弾を消す
                Destroy(this.gameObject);
            }

        }

    }
}
