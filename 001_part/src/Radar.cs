using System;
using UnityEngine;

[Serializable]
public class EnemyAI : MonoBehaviour {
    public bool isChasing;
    public float seeDistance;
    public EnemyAI() {
        this.seeDistance = 50;
    }
    public virtual void Start() {
    }
    /// <summary>
    /// Only the first element returned for the Player tag is checked, so with several players the
    /// others never affect isChasing.
    /// </summary>
    public virtual void Update() {
        var players = GameObject.FindGameObjectsWithTag("Player");
        if (players.Length == 0) {
            this.isChasing = false;
            return;
        }
        var player = players[0];
        var theDistance = Vector3.Distance(player.transform.position, this.transform.position);
        // Chasing is strictly closer than seeDistance; with the default 50, a player at exactly 50
        // units away leaves isChasing false.
        if (!(theDistance >= this.seeDistance)) {
            this.isChasing = true;
        }
        else {
            this.isChasing = false;
        }
    }
    public virtual void Main() {
    }
}
[Serializable]
public class Radar : MonoBehaviour {
    public Texture blip;
    public Texture blipChasing;
    public Texture branch;
    public Texture branchChasing;
    public Texture earth;
    public Texture earthChasing;
    public Texture moon;
    public Texture moonChasing;
    public Texture radarBG;
    public Transform centerObject;
    public float mapScale;
    public int mapSizePercent;
    public bool checkAIscript;
    public string enemyTag;
    public string sucuTag;
    public string earthTag;
    public string moonTag;
    public radarLocationValues radarLocation;
    private float mapWidth;
    private float mapHeight;
    private Vector2 mapCenter;
    public Vector2 mapCenterCustom;
    /// <summary>
    /// These defaults apply to new components; values serialized in the inspector replace them.
    /// </summary>
    public Radar() {
        this.mapScale = 0.3f;
        this.mapSizePercent = 15;
        this.checkAIscript = true;
        this.enemyTag = "Enemy";
        this.sucuTag = "Branch";
        this.earthTag = "Earth";
        this.moonTag = "Moon";
        this.radarLocation = radarLocationValues.bottomLeft;
    }
    /// <summary>
    /// The radar's size and screen position are worked out once here, so later screen-size or
    /// radarLocation changes show only if setMapLocation is called again.
    /// </summary>
    public virtual void Start() {
        this.setMapLocation();
    }
    public virtual void OnGUI() {
        float mapCenterX = this.centerObject.transform.position.x * this.mapScale;
        float mapCenterY = this.centerObject.transform.position.z * this.mapScale;
        GUI.Label(new Rect(10, 100, 300, 20), "AI Radar Debug Photon - Creator Alex Sample Google Email");
        // The background rectangle is centred on mapCenter, so its top-left corner is half the
        // width and height up and left of it.
        GUI.DrawTexture(new Rect(this.mapCenter.x - this.mapWidth / 2, this.mapCenter.y - this.mapHeight / 2, this.mapWidth, this.mapHeight), this.radarBG);
        this.DrawBlipsForEnemies();
    }
    /// <summary>
    /// Converts the object's world offset from centerObject into polar form (distance, bearing),
    /// then back into scaled GUI offsets from mapCenter.
    /// </summary>
    public virtual void drawBlip(object go, object aTexture) {
        var centerPosition = centerObject.position;
        var objectPosition = ((GameObject) go).transform.position;
        float distanceToCenter = Vector3.Distance(centerPosition, objectPosition);
        // Atan2 gives the bearing in radians and Rad2Deg turns it into degrees. Subtracting the
        // centre object's yaw makes the radar turn with it, so blips stay relative to its facing.
        float deltaY = Mathf.Atan2(centerPosition.x - objectPosition.x, centerPosition.z - objectPosition.z) * Mathf.Rad2Deg - 270 - centerObject.eulerAngles.y;
        // deltaY is in degrees, so it is turned back into radians for Cos and Sin; GUI y grows
        // downward, so positive blipY places the blip lower on screen.
        float blipX = distanceToCenter * Mathf.Cos(deltaY * Mathf.PI / 180);
        float blipY = distanceToCenter * Mathf.Sin(deltaY * Mathf.PI / 180);
        blipX *= mapScale;
        blipY *= mapScale;
        // Culls blips beyond half the radar width, converted to world units: with mapWidth 288 and
        // mapScale 0.3, anything farther than 144 / 0.3 = 480 units is not drawn.
        if (!(distanceToCenter > this.mapWidth * 0.5f / this.mapScale)) {
            // The blip rectangle's top-left corner, not its centre, sits at the computed point,
            // and its size follows the screen size rather than mapScale.
            GUI.DrawTexture(new Rect(this.mapCenter.x + blipX, this.mapCenter.y + blipY, Screen.width / 93.75f, Screen.height / 52.73f), (aTexture as Texture));
        }
    }
    /// <summary>
    /// Draws four groups in order, enemies, branches, earths, moons, so a later group is painted
    /// over an earlier one where blips overlap.
    /// </summary>
    public virtual void DrawBlipsForEnemies() {
        var enemies = GameObject.FindGameObjectsWithTag(this.enemyTag);
        var branches = GameObject.FindGameObjectsWithTag(this.sucuTag);
        var earths = GameObject.FindGameObjectsWithTag(this.earthTag);
        var moons = GameObject.FindGameObjectsWithTag(this.moonTag);
        {
            int enemyIndex = 0;
            for (; enemyIndex < enemies.Length; ++enemyIndex) {
                var anEnemy = enemies[enemyIndex];
                var aTexture = blip;
                // With checkAIscript on, every tagged object in each group is expected to carry an
                // EnemyAI component, whose isChasing picks the alternate texture.
                if (this.checkAIscript) {
                    var enemyInfo = (anEnemy.GetComponent("EnemyAI") as EnemyAI);
                    if (enemyInfo.isChasing) {
                        aTexture = blipChasing;
                    }
                }
                this.drawBlip(anEnemy, aTexture);
            }
        };
        {
            int branchIndex = 0;
            for (; branchIndex < branches.Length; ++branchIndex) {
                var aBranch = branches[branchIndex];
                var bTexture = this.branch;
                if (this.checkAIscript) {
                    var branchInfo = (aBranch.GetComponent("EnemyAI") as EnemyAI);
                    if (branchInfo.isChasing) {
                        bTexture = this.branchChasing;
                    }
                }
                this.drawBlip(aBranch, bTexture);
            }
        };
        {
            int earthIndex = 0;
            for (; earthIndex < earths.Length; ++earthIndex) {
                var anEarth = earths[earthIndex];
                var cTexture = earth;
                if (this.checkAIscript) {
                    var earthInfo = (anEarth.GetComponent("EnemyAI") as EnemyAI);
                    if (earthInfo.isChasing) {
                        cTexture = this.earthChasing;
                    }
                }
                this.drawBlip(anEarth, cTexture);
            }
        };
        {
            int moonIndex = 0;
            for (; moonIndex < moons.Length; ++moonIndex) {
                var aMoon = moons[moonIndex];
                var dTexture = moon;
                if (this.checkAIscript) {
                    var moonInfo = (aMoon.GetComponent("EnemyAI") as EnemyAI);
                    if (moonInfo.isChasing) {
                        dTexture = this.moonChasing;
                    }
                }
                this.drawBlip(aMoon, dTexture);
            }
        };
    }
    /// <summary>
    /// Makes the radar square with a side of mapSizePercent of the screen width, then places its
    /// centre by radarLocation; for example a width of 1920 at 15 percent gives 288, and bottomLeft
    /// on a 1080-high screen centres it at (144, 936).
    /// </summary>
    public virtual void setMapLocation() {
        this.mapWidth = Screen.width * this.mapSizePercent / 100f;
        this.mapHeight = this.mapWidth;
        if (this.radarLocation == radarLocationValues.topLeft) {
            this.mapCenter = new Vector2(this.mapWidth / 2, this.mapHeight / 2);
        }
        else if (this.radarLocation == radarLocationValues.topCenter) {
            this.mapCenter = new Vector2(Screen.width / 2, this.mapHeight / 2);
        }
        else if (this.radarLocation == radarLocationValues.topRight) {
            this.mapCenter = new Vector2(Screen.width - this.mapWidth / 2, this.mapHeight / 2);
        }
        else if (this.radarLocation == radarLocationValues.middleLeft) {
            this.mapCenter = new Vector2(this.mapWidth / 2, Screen.height / 2);
        }
        else if (this.radarLocation == radarLocationValues.middleCenter) {
            this.mapCenter = new Vector2(Screen.width / 2, Screen.height / 2);
        }
        else if (this.radarLocation == radarLocationValues.middleRight) {
            this.mapCenter = new Vector2(Screen.width - this.mapWidth / 2, Screen.height / 2);
        }
        else if (this.radarLocation == radarLocationValues.bottomLeft) {
            this.mapCenter = new Vector2(this.mapWidth / 2, Screen.height - this.mapHeight / 2);
        }
        else if (this.radarLocation == radarLocationValues.bottomCenter) {
            this.mapCenter = new Vector2(Screen.width / 2, Screen.height - this.mapHeight / 2);
        }
        else if (this.radarLocation == radarLocationValues.bottomRight) {
            this.mapCenter = new Vector2(Screen.width - this.mapWidth / 2, Screen.height - this.mapHeight / 2);
        }
        else if (this.radarLocation == radarLocationValues.custom) {
            this.mapCenter = this.mapCenterCustom;
        }
    }
    public virtual void Main() {
    }
}
[Serializable]
public class AspectRadio : MonoBehaviour {
    public float cua_tres;
    public float cin_cua;
    public float dieci_diez;
    public float dieci_nueve;
    public float aspect;
    public int SW;
    public int SH;
    public Texture2D ct;
    public Texture2D cc;
    public Texture2D dd;
    public Texture2D dn;
    public Texture2D other;
    public GameObject back;
    public AspectRadio() {
    }
    /// <summary>
    /// The object named background is looked up once here and reused every Update; the reference
    /// ratios are also set here, overwriting any inspector values.
    /// </summary>
    public virtual void Start() {
        this.back = GameObject.Find("background");
        this.cua_tres = 1.3333334f;
        this.cin_cua = 1.25f;
        this.dieci_diez = 1.6f;
        this.dieci_nueve = 1.7777778f;
    }
    public virtual void Update() {
        this.SW = PlayerPrefs.GetInt("SW");
        this.SH = PlayerPrefs.GetInt("SH");
        this.aspect = (this.SW * 1f) / ((this.SH * 1f));
        // Ratios are compared with exact float equality, so only a quotient equal to one of the
        // four reference values picks its texture.
        if (this.aspect == this.cua_tres) {
            this.back.guiTexture.texture = this.ct;
        }
        if (this.aspect == this.cin_cua) {
            this.back.guiTexture.texture = this.cc;
        }
        if (this.aspect == this.dieci_diez) {
            this.back.guiTexture.texture = this.dd;
        }
        if (this.aspect == this.dieci_nueve) {
            this.back.guiTexture.texture = this.dn;
        }
        // Runs only when none of the four checks above matched, so exactly one texture is assigned
        // per frame.
        if (!(this.aspect == this.cua_tres) && !(this.aspect == this.cin_cua) && !(this.aspect == this.dieci_diez) && !(this.aspect == this.dieci_nueve)) {
            this.back.guiTexture.texture = this.other;
        }
    }
    public virtual void Main() {
    }
}
[Serializable]
public class camAvoid : MonoBehaviour {
    public float distance;
    public float distanceOffset;
    public Transform target;
    public camAvoid() {
    }
    public virtual void Update() {
        // Until a target is known, each frame only searches for the Player tag; positioning starts
        // on the frame after one is found.
        if (GameObject.FindWithTag("Player") && !target) {
            this.target = GameObject.FindWithTag("Player").transform;
        }
        else if (target) {
            var camDir = this.transform.position - this.target.position;
            var theHit = new RaycastHit();
            // Casts from the player toward the camera, half a unit beyond the normal distance, to
            // detect anything in between.
            if (Physics.Raycast(this.target.position, camDir, out theHit, this.distance + .5f)) {
                Debug.DrawLine(this.target.position + Vector3.up, theHit.point);
                // Pulls the camera in by how far the hit falls short, plus a margin: with distance
                // 5 and a hit at 3, the offset is 5 - 3 + 0.8 = 2.8, clamped to between 0 and 5.
                this.distanceOffset = this.distance - theHit.distance + .8f;
                this.distanceOffset = Mathf.Clamp(this.distanceOffset, 0, this.distance);
            }
            else {
                this.distanceOffset = 0;
            }
            // Local z becomes distance - offset - 0.5; in the example above that is 1.7, and with
            // no hit it is 4.5.
            this.transform.localPosition = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y, this.distance - this.distanceOffset - .5f);
        }
    }
    public virtual void Main() {
    }
}
[Serializable]
public class ScreenResolution : MonoBehaviour {
    public Resolution[] resolutions;
    public ScreenResolution() {
    }
    public virtual void Start() {
        this.resolutions = Screen.resolutions;
        Screen.SetResolution(this.resolutions[this.resolutions.Length - 1].width, this.resolutions[this.resolutions.Length - 1].height, true);
    }
    public virtual void Main() {
    }
}
