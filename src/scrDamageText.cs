/*
 * Animates a floating damage or heal number. Nothing runs until setDamage stores a value other
 * than -1. The text then rises 48 units over 0.5 s, grows from scale 15 to 30 during the first
 * 0.25 s, fades out over the last 0.25 s, and destroys itself.
 */
using UnityEngine;

public class scrDamageText : scrPauseable {
	private TextMesh textMesh;
	private int damage = -1;
	private Vector3 localScaleInitial = new Vector3(15, 15, 1);
	private Vector3 localScaleTarget = new Vector3(30, 30, 1);

	/// <summary>
	/// The total rise is 32 × 1.5 = 48 units, spread over RISE_MAX by moving deltaTime / RISE_MAX
	/// of it each frame.
	/// </summary>
	private Vector3 riseOffset = new Vector3(0, 32 * 1.5f, 0);
	private const float TEXT_GROW_MAX = 0.25f;
	private float textGrowTime = TEXT_GROW_MAX;
	private const float RISE_MAX = 0.5f;
	private float riseTime = RISE_MAX;
	private const float DISAPPEAR_MAX = 0.25f;

	protected override void UpdateUnPaused() {
		if (damage != -1) {
			if (riseTime > 0) {
				riseTime -= Time.deltaTime;
				transform.Translate(riseOffset * Time.deltaTime / RISE_MAX);

				if (textGrowTime > 0) {
					textGrowTime -= Time.deltaTime;
					// Halfway through growing, at textGrowTime 0.125, the fraction is 0.5 and the
					// scale is 22.5.
					transform.localScale = localScaleInitial + (localScaleTarget - localScaleInitial) * ((TEXT_GROW_MAX - textGrowTime) / TEXT_GROW_MAX);
				}

				if (riseTime <= DISAPPEAR_MAX) {
					// Alpha equals riseTime / 0.25, so riseTime 0.1 gives alpha 0.4.
					textMesh.color = new Color(textMesh.color.r, textMesh.color.g, textMesh.color.b, riseTime / DISAPPEAR_MAX);
				}
			} else {
				Destroy(gameObject);
			}
		}
	}

	public void setDamage(int dmg, bool isAttack) {
		damage = dmg;
		textMesh = GetComponent<TextMesh>();
		textMesh.text = "" + damage;
		if (!isAttack) {
			// Values that are not attacks are drawn green, and attacks keep the mesh's own color.
			textMesh.color = new Color(24f / 255f, 154f / 255f, 0);
		}
		transform.localScale = localScaleInitial;
	}

	protected override void OnPause() {}
	protected override void OnUnPause() {}
}
