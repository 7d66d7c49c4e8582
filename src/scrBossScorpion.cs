/*
 * Makes the scorpion swap stance a quarter second after each hit. getAttacked stores the stance to
 * take and starts the timer, and UpdateUnPaused applies it when the timer runs out. It plays a
 * sound only on a real change and hides the tail while the alternate multiplier is on.
 */
using UnityEngine;

public class scrBossScorpion : scrEnemy
{
    private const float SPIKE_DELAY = 0.25f;

    private SpriteRenderer spikeTail;
    private float spikeTimer = 0f;
    private bool shaking = false;
    private bool targetAlternateDamageMult = false;

    protected new void Start()
    {
        base.Start();
        spikeTail = transform.GetChild(0).GetComponent<SpriteRenderer>();
    }

    protected override void UpdateUnPaused()
    {
        base.UpdateUnPaused();
        if (spikeTimer > 0) spikeTimer -= Time.deltaTime;
        else if (shaking) {
            shaking = false;
            if (targetAlternateDamageMult != getUsingAlternateDamageMult()) {
                if (targetAlternateDamageMult) gs.PlaySound("Spikes_Down");
                else gs.PlaySound("Spikes_Up");
            }
            setUsingAlternateDamageMult(targetAlternateDamageMult);
            spikeTail.enabled = !targetAlternateDamageMult;
        }
    }

    public override void getAttacked(int whichPosition, int attack) {
        base.getAttacked(whichPosition, attack);

        //taking damage in spiky position, which is the NORMAL position.
        if (whichPosition == 1 && !getUsingAlternateDamageMult()) {
            FindObjectOfType<scrPlayerCombat>().getAttacked(0, 1);
        }

        shaking = true;
        spikeTimer = SPIKE_DELAY;
        // Position 0 lowers the spikes and any other position raises them, so a hit at 1 undoes a
        // lowered stance.
        targetAlternateDamageMult = whichPosition == 0;
    }
}
