using System;
using UnityEngine;

/// <summary>
/// The game's state and its server calls, shared by every part of the client.
/// </summary>
public class Game
{
}
