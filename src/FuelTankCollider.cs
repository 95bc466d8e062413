/*
 * A pickup that fills the fuel of a colliding body with Dr01dFuel up to maxVolume, then destroys
 * its own game object.
 */
using UnityEngine;

public class FuelTankCollider : HelpfulObject {

    private void OnCollisionEnter(Collision collision) {
        Dr01dFuel droidFuel = collision.gameObject.GetComponent<Dr01dFuel>();

        if(droidFuel != null) {
            TransferFuel(droidFuel);
            Destroy();
        }
    }

    private void TransferFuel(Dr01dFuel droidFuel) {
        droidFuel.currentVolume = droidFuel.maxVolume;
    }

    private void Destroy() {
        DestroyObject(gameObject);
    }
}
