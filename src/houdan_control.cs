/*
 * A main-gun shell moves on a ballistic path each frame until it sinks to the water line, judges
 * once whether it landed inside a ship's hull, applies damage, spawns splash and explosion
 * effects, logs the shot in a regular battle, and is destroyed 3 seconds after landing. Start
 * decides who fired and who is targeted: shells tagged as bonus-battleship fire always aim at
 * myyamato, while other shells count the nearer of myyamato and enemyyamato as the shooter. The
 * static flags of game_manager choose between regular battle and bonus stage and adjust damage.
 * Shells aimed at myyamato share one scene object, enemy_houdan_trace, which only one shell at a
 * time can borrow and which is parked at y -10000 when free.
 */
using UnityEngine;

/// <summary>
/// The main-gun shell. It flies from the turret's gun along the forward of the rotation it was
/// made with, lands on the water, judges a hit on the target's hull, damages it, and logs the shot
/// on "GameMaster" in a regular battle.
/// </summary>
public class houdan_control : MonoBehaviour
{
    public GameObject g_fire_battleship;
    public GameObject g_target_battleship;
    public GameObject g_enemy_houdan_trace;
    public GameObject prefab_water_pile;
    public GameObject prefab_explosion;

    float houdan_all_time;
    float move_speed_horizontal;
    float water_level;
    float gravity_acceleration;
    float water_in_timer;
    /// <summary>
    /// Makes OnLanding run only on the first frame at the water.
    /// </summary>
    int landed;
    int bonus_battleship_houdan;
    /// <summary>
    /// 1 while this shell holds the shared trace object.
    /// </summary>
    int enemy_houdan_trace_enable;
    /// <summary>
    /// Where the shell started, for the range that is logged.
    /// </summary>
    Vector3 fire_position;

    void Start()
    {
        houdan_all_time = 0f;
        water_level = 4f;
        gravity_acceleration = 5f;
        water_in_timer = 0f;
        landed = 0;
        enemy_houdan_trace_enable = 0;
        fire_position = transform.position;

        //ボーナスステージの戦艦の砲弾は自艦を狙う（bonus_houtou_controlと同じ初速70）
        if (tag == "bonus_battleship_houdan")
        {
            bonus_battleship_houdan = 1;
            move_speed_horizontal = 70f;
            // No shooter, so Damage applies no shell-energy factor for bonus battleship fire.
            g_fire_battleship = null;
            g_target_battleship = GameObject.Find("myyamato");
        }
        else
        {
            //砲塔の前9.2に生まれるので、近い方の船が撃った船
            bonus_battleship_houdan = 0;
            move_speed_horizontal = 100f;
            GameObject g_my = GameObject.Find("myyamato");
            GameObject g_enemy = GameObject.Find("enemyyamato");
            // On a tie the shell counts as myyamato's.
            if (Vector3.Distance(transform.position, g_my.transform.position) <= Vector3.Distance(transform.position, g_enemy.transform.position))
            {
                g_fire_battleship = g_my;
                g_target_battleship = g_enemy;
            }
            else
            {
                g_fire_battleship = g_enemy;
                g_target_battleship = g_my;
            }
        }

        //自艦を狙う砲弾は、空いていれば共有の火の玉を借りる（カメラの着弾ビュー用）
        GameObject trace = GameObject.Find("enemy_houdan_trace");
        // Only shells aimed at myyamato borrow the trace, and only when it is parked below -9000,
        // that is, free.
        if (g_target_battleship.name == "myyamato" && trace != null && trace.transform.position.y < -9000f)
        {
            g_enemy_houdan_trace = trace;
            g_enemy_houdan_trace.transform.parent = transform;
            g_enemy_houdan_trace.transform.localPosition = new Vector3(0, 0, 0);
            enemy_houdan_trace_enable = 1;
        }
    }

    void Update()
    {
        houdan_all_time += Time.deltaTime;
        if (this.transform.position.y > water_level + 0.2f)
        {
            // Horizontal speed along forward, plus a drop per frame of elapsed time × 5 × frame
            // time; at 30 frames a second the shell falls about 2.6 units in its first second
            // while covering 100.
            transform.position += this.transform.forward * move_speed_horizontal * Time.deltaTime + new Vector3(0, -houdan_all_time * gravity_acceleration * Time.deltaTime, 0);
            return;
        }

        if (landed == 0)
        {
            landed = 1;
            OnLanding();
        }
        water_in_timer += Time.deltaTime;
        // ReleaseTrace unparents the trace before the shell is destroyed, so it is not removed
        // with it; after OnLanding it has normally been released already and the flag makes this a
        // no-op.
        if (water_in_timer > 3)
        {
            //水に入ってから3秒経ったら消す
            ReleaseTrace();
            Destroy(this.gameObject);
        }
    }

    //着弾：船体に入っていれば命中、一発一回だけ
    void OnLanding()
    {
        GameObject g_hit = null;
        // The player's shots on a bonus stage (value above 9) check carriers 1 to 6 in turn, and
        // the first inside its hull is hit; the set target is not checked then. A value of exactly
        // 9 takes the target check and is not logged below.
        if (bonus_battleship_houdan == 0 && g_fire_battleship.name == "myyamato" && game_manager.gamegod_bonus_stage > 9)
        {
            for (int i = 1; i <= 6; i++)
            {
                GameObject g_carrier = GameObject.Find("enemy_carrier_" + i.ToString());
                if (g_carrier != null && g_carrier.GetComponent<carrier_control>() != null && InHull(g_carrier))
                {
                    g_hit = g_carrier;
                    break;
                }
            }
        }
        else if (InHull(g_target_battleship))
        {
            g_hit = g_target_battleship;
        }

        float damage = 0f;
        if (g_hit != null)
        {
            damage = Damage(g_hit);
            // 10 below the landing point, facing almost straight up.
            Instantiate(prefab_explosion, transform.position + new Vector3(0, -10, 0), Quaternion.LookRotation(new Vector3(this.transform.position.x, 1000000f, this.transform.position.z)));
        }
        Instantiate(prefab_water_pile, transform.position + new Vector3(0, 3, 0), Quaternion.LookRotation(new Vector3(this.transform.position.x, 1000000f, this.transform.position.z)));

        //通常戦闘の砲弾はすべてGameMasterに記録する（GameMaster2は記録を持たない）
        if (bonus_battleship_houdan == 0 && game_manager.gamegod_bonus_stage < 9)
        {
            Vector3 error = transform.position - g_target_battleship.transform.position;
            Vector3 fire_length = transform.position - fire_position;
            GameObject.Find("GameMaster").GetComponent<GameMaster>().Houdan_data_push(
                g_fire_battleship.GetComponent<ship_navigate>().myship_identify, 0, g_hit != null ? 1 : 0, damage,
                new Vector3(error.x, 0, error.z).magnitude, new Vector3(fire_length.x, 0, fire_length.z).magnitude, error.x, error.z);
        }
        // Frees the trace at landing rather than 3 seconds later.
        ReleaseTrace();
    }

    //bomb_controlと同じ船体の判定（竜骨に沿った球）
    bool InHull(GameObject g_ship)
    {
        Vector3 p = g_ship.transform.position;
        Vector3 f = g_ship.transform.forward;
        // Spheres along the keel: radius 20 at 0, ±20 and ±40, 10 at +60 and 15 at -65, so about
        // -80 to +70 along it. A point 55 ahead is 15 from the +40 centre, a hit; 75 ahead is 15
        // from +60, a miss.
        return Vector3.Distance(transform.position, p) < 20 ||
            Vector3.Distance(transform.position, p + f * 20) < 20 ||
            Vector3.Distance(transform.position, p - f * 20) < 20 ||
            Vector3.Distance(transform.position, p + f * 40) < 20 ||
            Vector3.Distance(transform.position, p - f * 40) < 20 ||
            Vector3.Distance(transform.position, p + f * 60) < 10 ||
            Vector3.Distance(transform.position, p - f * 65) < 15;
    }

    //ダメージ：普通は5〜25、15%で40〜60の致命弾。撃った船の砲弾威力と、撃たれた船の装甲で変わる
    float Damage(GameObject g_hit)
    {
        // 15% of hits deal 40 to 60, the rest 5 to 25.
        float damage = Random.value < 0.15f ? 40f + 20f * Random.value : 5f + 20f * Random.value;
        if (g_fire_battleship != null)
        {
            damage *= g_fire_battleship.GetComponent<ship_navigate>().houdan_energy_factor;
        }
        if (game_manager.gamegod_debug_bigdamage == 1)
        {
            damage *= 3f;
        }

        // Carriers take the damage as it is, without armour and without the rudder and screw roll
        // below.
        carrier_control carrier = g_hit.GetComponent<carrier_control>();
        if (carrier != null)
        {
            carrier.carrier_HP -= damage;
            return damage;
        }

        ship_navigate target = g_hit.GetComponent<ship_navigate>();
        // Armour divides: 20 against a factor of 2 gives 10.
        damage /= target.armor_strength_factor;
        // For the player's ship the cuts multiply: all three give 0.7 × 0.8 × 0.6 = 0.336, so 20
        // becomes 6.72; the no-damage flag then sets it to 0.
        if (target.myship_identify == 1)
        {
            //大和守りの能力が有効な場合はダメージが少なく
            if (game_manager.gamegod_ads_privilege3 == 72)
            {
                damage *= 0.7f;
            }
            if (game_manager.gamegod_bougyo_up1 == 1)
            {
                damage *= 0.8f;
            }
            if (game_manager.gamegod_bougyo_up2 == 1)
            {
                damage *= 0.6f;
            }
            if (game_manager.gamegod_debug_mynodamage == 1)
            {
                damage = 0f;
            }
        }
        target.ship_HP -= damage;

        //重い命中は舵かスクリューを壊すことがある
        if (damage > 30f)
        {
            float r = Random.value;
            if (r < 0.2f)
            {
                target.ship_steering_factor = 0.5f;
            }
            else if (r < 0.4f)
            {
                target.ship_screw_factor = 0.5f;
            }
        }
        // The value after reductions, which is what OnLanding logs.
        return damage;
    }

    void ReleaseTrace()
    {
        if (enemy_houdan_trace_enable == 1)
        {
            enemy_houdan_trace_enable = 0;
            g_enemy_houdan_trace.transform.parent = null;
            // Back at the parking height below -9000, so the next shell aimed at myyamato can
            // borrow it.
            g_enemy_houdan_trace.transform.position = new Vector3(0, -10000f, 0);
        }
    }
}
