// The start: does the engine's host part for the game's scripts. It loads the scenes in build order,
// runs frames and feeds what a player and the engine's physics would: clicks, shots, contacts and
// triggers. Sounds, loaded levels and opened pages print as they happen; the rest is printed here.
using System;
using UnityEngine;

Scenes.Register();
Application.LoadLevel(0);
// The first frame only applies the pending load and builds the title; the second runs the title's
// Start and Update, so the alpha printed next has had one frame to change.
Host.Run(2);
Console.WriteLine("title screen, fade alpha " + GameObject.Find("black").GetComponent<GUITexture>().color.a);
// The title's timemax is 100 frames, so within these 100 frames the title asks for the menu, which
// is built at the end of that frame.
Host.Run(100);
Click(350, 380, "Visit Website");
// Each click lasts one frame, and this one loads the game scene at the end of that frame.
Click(350, 340, "Start");

GameObject player = GameObject.Find("Player"), barricade = GameObject.Find("barricade");
// Later lines index enemies[2], so this loop must last long enough for at least three spawns.
for (int frame = 0; frame < 300; frame++)
{
	// The run clip's animation event.
	foreach (GameObject walker in GameObject.FindGameObjectsWithTag("enemy"))
		walker.SendMessage("Walker");
	Host.Run(1);
}
Hud("enemies spawned and chasing: " + GameObject.FindGameObjectsWithTag("enemy").Length);

GameObject[] enemies = GameObject.FindGameObjectsWithTag("enemy");
GameObject attack = enemies[0].transform.Find("attack").gameObject;
for (int frame = 0; frame < 60; frame++)
{
	// Triggers are fed once per frame because the engine repeats OnTriggerStay for as long as the
	// colliders overlap.
	attack.SendMessage("OnTriggerStay", barricade.collider);
	player.SendMessage("OnTriggerStay", barricade.collider);
	Host.Run(1);
}
Hud("barricade attacked, player at it, HP " + barricade.GetComponent<blocker>().HP);
player.SendMessage("OnTriggerExit", barricade.collider);
player.SendMessage("OnTriggerStay", GameObject.Find("shotgun pickup").collider);
Hud("player at the shotgun pickup");
player.SendMessage("OnTriggerExit", GameObject.Find("shotgun pickup").collider);

// ApplyForce comes first so the hit direction is already set when the damage lands; in the tests
// 100 damage leaves a body and 200 makes the enemy explode.
enemies[2].SendMessage("ApplyForce", new Vector3(0, 0, 1));
enemies[2].SendMessage("ApplyDamage", 100f);
enemies[1].SendMessage("ApplyDamage", 200f);
Host.Run(2);
Hud("two enemies shot, one exploded");
Console.WriteLine("pushed by the explosion: " + enemies[0].GetComponent<Rigidbody>().velocity);
GameObject.Find("crate").SendMessage("OnCollisionEnter", new Collision(enemies[0]));

enemies[0].SendMessage("OnCollisionEnter", new Collision(player));
for (int frame = 0; frame < 60; frame++)
{
	attack.SendMessage("OnTriggerStay", player.collider);
	Host.Run(1);
}
Console.WriteLine("player hit, camera facing " + GameObject.Find("Main Camera").transform.rotation.forward);
Host.Run(200);
Console.WriteLine("fading to black, alpha " + GameObject.Find("black").GetComponent<GUITexture>().color.a);
// A level change takes effect only at the end of a frame, so this loop ends on the frame that
// builds gameOver, and one more frame lets its scripts fill in the score.
while (Application.loadedLevelName == "game")
	Host.Run(1);
Host.Run(1);
Console.WriteLine("game over, score " + GameObject.Find("score").guiText.text);
Click(390, 460, "Ok");
return Application.loadedLevelName == "Mainmenu" ? 0 : 1;

static void Click(float x, float y, string button)
{
	Console.WriteLine("click " + button);
	// Host.Run clears the click after OnGUI, so buttons see it for exactly this one frame.
	Host.click = new Vector3(x, y, 0);
	Host.Run(1);
}

static void Hud(string step)
{
	Console.WriteLine(step + " | ammo " + GameObject.Find("ammotext").guiText.text + "/" + GameObject.Find("ammotextpack").guiText.text
		+ ", kills " + GameObject.Find("scoretext").guiText.text + ", " + GameObject.Find("moneytext").guiText.text
		+ ", popup \"" + GameObject.Find("popuptext").guiText.text + "\"");
}
