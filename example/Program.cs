// The start: builds the boot scene's objects as the engine's scene load would (inactive, scene
// fields set, then activated), runs the player loop until the game has loaded its Main Menu, and
// prints what the boot left in PlayerPrefs.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// Writes a field by reflection, public or private; a misspelt field name makes GetField return
// null, so SetValue throws.
static void Set(object target, string field, object value) =>
    target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);

var boot = new GameObject("Boot");
// Each object starts inactive so that its fields can be set before Awake, because adding a
// component to an active object wakes it at once.
boot.SetActive(false);
boot.AddComponent<Gen>();
boot.AddComponent<PlayerDB>();
boot.AddComponent<DoNotDestroy>();
boot.AddComponent<GamePlayeUpgradesManager>();
var sound = boot.AddComponent<SoundDetector>();
Set(sound, "audioSources", new AudioSource[0]);
Set(sound, "music", boot.AddComponent<AudioSource>());
boot.AddComponent<IapManager>();
boot.AddComponent<CompleteProject.UnityIAPManager>();

var notification = new GameObject("Notification");
notification.SetActive(false);
notification.AddComponent<Animator>();
notification.AddComponent<Notification>();
var message = new GameObject("message");
message.AddComponent<Text>();
message.transform.parent = notification.transform;

var integration = new GameObject("IntegrationManager");
integration.SetActive(false);
var android = new GameObject("Android");
android.AddComponent<GooglePlayServicesManager>();
android.transform.parent = integration.transform;
var ios = new GameObject("iOS");
ios.AddComponent<GameCenterManager>();
ios.transform.parent = integration.transform;
var manager = integration.AddComponent<IntegrationManager>();
manager.platform = IntegrationManager.Platform.Android_Google_Play;
Set(manager, "androidObj", android);
Set(manager, "iOSObj", ios);

// Each activation wakes that object's scripts in the order they were added: boot first, then
// notification, then integration.
boot.SetActive(true);
notification.SetActive(true);
integration.SetActive(true);

// Gives up after 30 seconds of game time, which is 1500 frames of 0.02 s at time scale 1.
while (Application.loadedLevelName != "Main Menu" && Time.time < 30)
    Engine.Step();
// Five more frames let the Main Menu's scripts start and run.
Engine.Step(5);

System.Console.WriteLine("Level: " + Application.loadedLevelName + " at " + Time.time.ToString("0.00") + " s");
// A key the boot never set prints 0.
foreach (var key in new[] { "Coins", "Locks0", "Locks1", "Locks2", "PlayerEXP", "PlayerRank" })
    System.Console.WriteLine(key + " = " + PlayerPrefs.GetInt(key));
