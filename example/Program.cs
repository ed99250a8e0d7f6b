// The start: the host's part only. It builds the scene as Unity would load it, steps frames, taps
// buttons, draws gizmos as the editor does, and calls what the game's battle code would (an enemy's
// death and return to the pool, the special states, the level's end). All it prints is read off the
// game's own objects.
using System;
using System.Linq;
using Gameplay;
using Gameplay.EndGame;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static UnityEngine.EngineHost;

// Runs one level of the game outside the editor. It builds map 2 with a ranged hero at the origin
// and four enemies on the x axis, then steps time so the hero's targeting, attack and movement and
// the enemies' animation states run. After that it plays the end-of-level popups and buttons.
// Positions are in units of 100 px (GameData.PIXEL_PER_UNIT), so the hero's 300 px view reaches x
// = 3. The free-gem remote setting is stored as 1 before anything is built, so isDisplayFreeGem
// reads true.
PlayerPrefs.SetInt(Data.ReadWriteRemoteSettingData.DisplayFreeGemKey, 1);
SceneBuilder.Level(mapID: 2);
// With rangeHero true, HeroAttackController decides from the distance whether a hit is melee,
// instead of treating every hit as melee.
HeroModel hero = SceneBuilder.Hero(Vector3.zero, rangeHero: true);
// From the hero, the Bat is 200 px, the Goblin 260 px and the Mole 150 px away, all inside the 300
// px view; the Mole sits exactly on attack_range_max, which still counts as in range.
EnemyModel bat = SceneBuilder.Enemy("Bat", new Vector3(2, 0, 0), isAir: true);
EnemyModel goblin = SceneBuilder.Enemy("Goblin", new Vector3(2.6f, 0, 0));
EnemyModel mole = SceneBuilder.Enemy("Mole", new Vector3(1.5f, 0, 0), isUnderground: true);
string Targets() => string.Join(", ", hero.HeroFindTargetController.Targets);
string Clip(Component character) => character.GetComponent<Animator>().PlayedState;
// GameObject.Find returns only active objects, so tapping a closed or missing button throws.
void Tap(string button) => GameObject.Find(button).GetComponent<Button>().onClick.Invoke();

Step(0.1f);
Console.WriteLine($"Crash reporting started: {Fabric.Runtime.Fabric.IsInitialized}");
Console.WriteLine($"Hero targets {Targets()} (nearest in view; the Bat in the air is skipped)");
// At 0.8 units the Orc is 80 px away, inside 50 to 150 px, so the hero's hit is ranged and the Orc
// is not made to fight back.
EnemyModel orc = SceneBuilder.Enemy("Orc", new Vector3(0.8f, 0, 0));
Step(0.1f);
Console.WriteLine($"An Orc comes closer: hero targets {Targets()}, plays {Clip(hero)}, scale {hero.transform.localScale}");
// At 30 px the Orc is under attack_range_min, so while it is the first target the hero's hit
// counts as melee and AddTargetForEnemy hands it to the Orc.
orc.transform.position = new Vector3(0.3f, 0, 0);
Step(1);
Console.WriteLine($"Orc in melee range: hero plays {Clip(hero)}; Orc fights back at {orc.EnemyFindTargetController.Target}, plays {Clip(orc)}, scale {orc.transform.localScale}");
Step(0.1f);
Console.WriteLine($"Orc after its attack plays {Clip(orc)}");
hero.HeroFindTargetController.OnDrawGizmosSelected();
NeighborEnemies neighbours = bat.GetComponent<NeighborEnemies>();
// handle.Value is tested as a Unity object, so the walk stops at the first empty handle.
for (var handle = neighbours.GetFirst(); handle.Value; handle = neighbours.GetNextEnemy(handle))
{
    Console.WriteLine($"Bat's neighbour {handle.Count}: {handle.Value}");
}

// States are assigned directly here, skipping the transition methods.
hero.HeroAnimationController.currentState = hero.HeroAnimationController.specialAttackState;
mole.EnemyAnimationController.currentState = mole.EnemyAnimationController.hidingState;
goblin.EnemyAnimationController.currentState = goblin.EnemyAnimationController.specialAttackState;
// Dead clears IsAlive, which stops the Orc's EnemyAttackController, and asks its current state for
// the die transition; the Orc stays in ListActiveEnemy until it is deactivated below.
orc.Dead();
Step(0.1f);
Console.WriteLine($"Hero plays {Clip(hero)}, Mole {Clip(mole)}, Goblin {Clip(goblin)}, Orc {Clip(orc)}");
hero.HeroAnimationController.currentState = hero.HeroAnimationController.specialState;
Step(0.1f);
Console.WriteLine($"Hero plays {Clip(hero)}");

Console.WriteLine("The dead Orc goes back to the pool; the hero was pushed away from its post");
// Deactivating runs EnemyModel.OnDisable, which removes the Orc from ListActiveEnemy.
orc.gameObject.SetActive(false);
hero.HeroAnimationController.currentState = hero.HeroAnimationController.idleState;
// Two units from the post kept in originalPosition: once isMoving is set, that is two seconds of
// walking at 100 px a second.
hero.transform.position = new Vector3(-2, 0, 0);
for (int second = 1; second <= 9; second++)
{
    Step(1);
    Console.WriteLine($"{second} s: hero at {hero.transform.position}, moving {hero.HeroMovementController.isMoving}, targets {Targets()}");
}

Console.WriteLine("End of the level, 3 stars");
// Init opens the still inactive popup, adds one to the Map2_PlayCount preference, fills the chest
// and starts the effects.
UIRootController.Instance.endGamePopupController.Init(3);
Console.WriteLine("Chest: " + string.Join(", ", new[] { "Item0", "Item1", "Item2", "Item3", "Gem" }.Select(name => name + " " + GameObject.Find(name).GetComponent<Text>().text)));
for (int frame = 0; frame < 12; frame++)
{
    Step(0.5f);
}
GameObject[] effects = UnityEngine.Object.FindObjectOfType<EndGameEffectsController>().listEffects;
Console.WriteLine("Effects playing: " + string.Join(", ", effects.Where(effect => effect.GetComponent<Animation>().isPlaying).Select(effect => $"{effect} at {effect.transform.localPosition}")));

Console.WriteLine($"Share button has the gem look: {GameObject.Find("GemDisplay") != null}");
Tap("ShareButton");
Console.WriteLine($"Share button still shown: {GameObject.Find("ShareButton") != null}");
// SceneBuilder never activated the share popup, so only the search that includes inactive objects
// finds it.
SharePopupController sharePopup = UnityEngine.Object.FindObjectOfType<SharePopupController>(true);
sharePopup.Init(ImageShareType.Screenshot, new Sprite { name = "Screenshot" }, 0);
Console.WriteLine($"Share preview {GameObject.Find("ImagePreview").GetComponent<RectTransform>().sizeDelta}, border {GameObject.Find("ImageBorder").GetComponent<RectTransform>().sizeDelta}");
Tap("ShareImage");
Console.WriteLine($"Share popup open: {sharePopup.gameObject.activeSelf}");

Tap("ContinueButton");
Console.WriteLine($"Continue: end-of-level popup open {UIRootController.Instance.endGamePopupController.gameObject.activeSelf}, hero level-up open {UIRootController.Instance.heroLevelUpPopupController.gameObject.activeSelf}");
// GameSpeedController.UnPauseGame sets timeScale back to 1, so the printed scale shows whether it
// ran.
Time.timeScale = 2;
Console.WriteLine("The player had sped the game up to 2x");
for (int second = 1; second <= 4; second++)
{
    Step(1);
    Console.WriteLine($"{second} s: loading shown {GameObject.Find("LoadingPanel") != null}, active enemies {GameData.Instance.ListActiveEnemy.Count}, time scale {Time.timeScale}, scene '{SceneManager.GetActiveScene().name}'");
}
