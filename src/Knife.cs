/*
 * Knife adds nothing to Projectile, so it behaves exactly as its base class.
 */
using UnityEngine;

public class Knife : Projectile {
}
