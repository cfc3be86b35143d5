// The start: does the engine's part, building the scene in code and running the player.
using UnityEngine;

Player.Load(Start.Scene.Build());
Player.Run();
