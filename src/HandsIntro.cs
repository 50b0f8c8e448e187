/*
 * Plays the hands' gun-holding or standing clip when other scripts ask.
 */
using UnityEngine;

public class HandsIntro : MonoBehaviour {
GameObject Player;

public void HandsGun() {
    animation.Play ("HandsGun");
}
public void HandsStand() {
    animation.Play ("HandsStand");
}
public void Main() {
    Player = GameObject.Find("Player");
}
}
