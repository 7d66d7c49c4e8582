using UnityEngine;

public class scrBossOverworld : scrEnterCombat {
    private void Start()
    {
        base.Start();

        //You've beaten them once already
        if (gs.state.enemyLevelUps[enemyType]) {
            // Any recorded level-up for this enemy type removes the overworld boss.
            Destroy(gameObject);
        }
    }
}
