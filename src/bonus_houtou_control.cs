/*
 * Aims and fires one twin-gun turret of the bonus-stage battleship at the player's ship. Each
 * frame it counts down a reload timer and computes a launch elevation from the projectile range
 * formula. When the target lies within the turret's allowed arc, it turns the parent mount
 * horizontally and the turret itself toward the target. When the timer has run out and the target
 * is in range, it fires two shells with random scatter and tightens that scatter for the next
 * volley. rear_identify chooses between the forward-facing mode and the reversed, rear-facing
 * mode.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class bonus_houtou_control : MonoBehaviour
{
    public GameObject g_user_battleship;//プレイヤーの船の情報
    /// <summary>
    /// The mount is turned only horizontally toward the target; this transform is then aimed in
    /// full, including elevation.
    /// </summary>
    public GameObject g_parent_houtou;
    public GameObject g_my_bonus_battleship;//ボーナスステージでの味方の船

    public GameObject prefab_fire_particle;
    public GameObject prefab_enemy_houdan;

    /// <summary>
    /// Start overwrites this and gravity_acceleration with 70 and 5, so inspector values do not
    /// carry over.
    /// </summary>
    public float houdan_initial_speed;
    public float gravity_acceleration;

    public float relative_angle_to_target_degree;

    Vector3 target_direction_point;


    int user_battleship_HP;
    float upper_angle;
    float upper_height;
    float fire_distance;
    float inner_asin;
    float upper_angle_degree;
    float this_houtou_height;
    /// <summary>
    /// 0 selects the forward-facing mode and any other value the rear-facing one; Start does not
    /// change it.
    /// </summary>
    public int rear_identify = 0;
    public int front_over_rage = 0;
    public int rear_over_range = 0;

    float fire_target_height;//砲塔から見た撃つ先のターゲットの高さ分布

    /// <summary>
    /// Seconds until the next volley may fire. It starts at 30 and is reset to 10 after each
    /// volley.
    /// </summary>
    float fire_wait_timer;
    float bonus_battleship_maxfirelength;//敵の火の届く距離

    /// <summary>
    /// Half-width of the random aiming scatter on each axis; it shrinks by a fifth after each
    /// volley.
    /// </summary>
    float error_length;

    // Start is called before the first frame update
    void Start()
    {
        g_user_battleship = GameObject.Find("myyamato");
        gravity_acceleration = 5;
        houdan_initial_speed = 70;
        // Captured once, so the mount's horizontal aim stays at the turret's starting height.
        this_houtou_height = this.transform.position.y;
        front_over_rage = 0;
        rear_over_range = 0;

        fire_wait_timer = 30f;

        bonus_battleship_maxfirelength = 1201;//だいたい1200mくらいまで火の玉が届く

        //AIが上達するほど誤差距離が小さくなるが、最初は下手
        if (game_manager.gamegod_bonus_stage == 30)
        {
            // Stages 30, 31 and 32 start with 200, 100 and 50 units of scatter; any other stage
            // leaves error_length at its default of 0.
            error_length = 200;
        }
        else if (game_manager.gamegod_bonus_stage == 31)
        {
            error_length = 100;
        }
        else if (game_manager.gamegod_bonus_stage == 32)
        {
            error_length = 50;
        }
    }

    // Update is called once per frame
    void Update()
    {

        fire_wait_timer -= Time.deltaTime;

        target_direction_point = g_user_battleship.transform.position;
        fire_distance = Vector3.Distance(this.transform.position, g_user_battleship.transform.position);
        var target_direction = target_direction_point - this.transform.position;
        // Angle between the line to the target and the bonus battleship's heading. Vector3.Angle
        // is unsigned, from 0 to 180 degrees.
        relative_angle_to_target_degree = Vector3.Angle(target_direction, g_my_bonus_battleship.transform.forward);



        //発射角を計算する
        inner_asin = gravity_acceleration * fire_distance / (houdan_initial_speed * houdan_initial_speed);
        // This is sin(2θ) from the range formula R = v²·sin(2θ)/g. With v = 70 and g = 5 it
        // exceeds 1 beyond 980 units, so it is capped at 1, which gives the 45 degree
        // maximum-range angle.
        if (inner_asin > 1)
        {
            inner_asin = 1;
        }
        // This is the lower of the two launch angles that reach the distance. For example, at 490
        // units the sine is 0.5 and asin gives 30 degrees, so the angle is 15 degrees and
        // upper_height is 490 × tan 15° ≈ 131.
        upper_angle = 0.5f * Mathf.Asin(inner_asin);
        // Height above the target to aim at, so that the aim line leaves the turret at roughly
        // upper_angle.
        upper_height = fire_distance * Mathf.Tan(upper_angle);
        upper_angle_degree = upper_angle * 180 / 3.1415f;



        if (rear_identify == 0)
        {
            // Because the angle is never negative, this lets the front turret track any target
            // within 130 degrees of the bow.
            if (relative_angle_to_target_degree > -130f && relative_angle_to_target_degree < 130f)
            {

                //射程圏内に入ったら発射
                //まずは艦隊の向きを目標の方向に
                g_parent_houtou.transform.LookAt(new Vector3(g_user_battleship.transform.position.x, this_houtou_height, g_user_battleship.transform.position.z));
                //艦の親は90度倒れている
                g_parent_houtou.transform.Rotate(new Vector3(-90, 0, 0));
                //次に砲塔の向きを目標方向
                this.transform.LookAt(target_direction_point);
                //砲塔の親は90度倒れている
                this.transform.Rotate(new Vector3(-90, 0, 0));

                // Targets between 980 and 1201 units are still fired at, with the elevation held
                // at 45 degrees.
                if (fire_wait_timer < 0 && fire_distance < bonus_battleship_maxfirelength)
                {
                    //最初の砲塔対処砲弾

                    fire_wait_timer = 10f;
                    // Each gun gets its own random offset of up to ±error_length/2 per axis, added
                    // to the raised aim vector.
                    Quaternion fire_rotation1 = Quaternion.LookRotation(target_direction_point + new Vector3(0, upper_height, 0) - this.transform.position + new Vector3(error_length * (Random.value - 0.5f), error_length * (Random.value - 0.5f), error_length * (Random.value - 0.5f)));
                    Quaternion fire_rotation2 = Quaternion.LookRotation(target_direction_point + new Vector3(0, upper_height, 0) - this.transform.position + new Vector3(error_length * (Random.value - 0.5f), error_length * (Random.value - 0.5f), error_length * (Random.value - 0.5f)));
                    // The muzzles sit 10.34 along local -up, the direction the -90 degree tilt
                    // points toward the target, and 1.22 to either side.
                    Instantiate(prefab_fire_particle, this.transform.position - this.transform.up * 10.34f + this.transform.right * 1.22f, fire_rotation1);
                    GameObject bomb1 = Instantiate(prefab_enemy_houdan, this.transform.position - this.transform.up * 10.34f + this.transform.right * 1.22f, fire_rotation1);
                    // Tagged so that the spawned shells can be picked out by tag.
                    bomb1.tag = "bonus_battleship_houdan";
                    Instantiate(prefab_fire_particle, this.transform.position - this.transform.up * 10.34f - this.transform.right * 1.22f, fire_rotation1);
                    GameObject bomb2 = Instantiate(prefab_enemy_houdan, this.transform.position - this.transform.up * 10.34f - this.transform.right * 1.22f, fire_rotation2);
                    bomb2.tag = "bonus_battleship_houdan";

                    //次第に誤差範囲を0に収束させる
                    if (error_length > 0.1f)
                    {
                        // Starting at 200, the scatter becomes 160, 128, 102.4 and so on. It drops
                        // to 0.1 or below after 35 volleys, after which it stops shrinking.
                        error_length *= 0.8f;
                    }
                }
            }
        }
        else
        {
            //最後尾になると真後ろに反対の艦隊がある設定なので、砲塔を反対向きにしてから撃つ
            if (relative_angle_to_target_degree > 50f || relative_angle_to_target_degree < -50f)
            {
                // Rear mode tracks only targets more than 50 degrees off the bow, and the extra
                // 180 degree yaw turns the mount and the turret to face backward.
                g_parent_houtou.transform.LookAt(new Vector3(g_user_battleship.transform.position.x, this_houtou_height, g_user_battleship.transform.position.z));
                g_parent_houtou.transform.Rotate(new Vector3(-90, 180, 0));

                this.transform.LookAt(target_direction_point);
                this.transform.Rotate(new Vector3(-90, 180, 0));

                if (fire_wait_timer < 0 && fire_distance < bonus_battleship_maxfirelength)
                {
                    //最初の砲塔対処砲弾

                    fire_wait_timer = 10f;
                    Quaternion fire_rotation1 = Quaternion.LookRotation(target_direction_point + new Vector3(0, upper_height, 0) - this.transform.position + new Vector3(error_length * (Random.value - 0.5f), error_length * (Random.value - 0.5f), error_length * (Random.value - 0.5f)));
                    Quaternion fire_rotation2 = Quaternion.LookRotation(target_direction_point + new Vector3(0, upper_height, 0) - this.transform.position + new Vector3(error_length * (Random.value - 0.5f), error_length * (Random.value - 0.5f), error_length * (Random.value - 0.5f)));
                    // Here the muzzles are offset along +up rather than -up, matching the reversed
                    // turret.
                    Instantiate(prefab_fire_particle, this.transform.position + this.transform.up * 10.34f + this.transform.right * 1.22f, fire_rotation1);
                    GameObject bomb1 = Instantiate(prefab_enemy_houdan, this.transform.position + this.transform.up * 10.34f + this.transform.right * 1.22f, fire_rotation1);
                    bomb1.tag = "bonus_battleship_houdan";
                    Instantiate(prefab_fire_particle, this.transform.position + this.transform.up * 10.34f - this.transform.right * 1.22f, fire_rotation1);
                    GameObject bomb2 = Instantiate(prefab_enemy_houdan, this.transform.position + this.transform.up * 10.34f - this.transform.right * 1.22f, fire_rotation2);
                    bomb2.tag = "bonus_battleship_houdan";

                    //次第に誤差範囲を0に収束させる
                    if (error_length > 0.1f)
                    {
                        // Same decay as the forward mode, so the scatter shrinks per volley
                        // whichever mode fires.
                        error_length *= 0.8f;
                    }

                }
            }
        }


    }
}
