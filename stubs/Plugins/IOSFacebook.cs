// Stand-in for the Facebook SDK's iOS implementation: it only records that it was initialized.
using UnityEngine;

public class IOSFacebook : MonoBehaviour, IFacebook {
	public bool IsInitialized { get; private set; }

	public void Init(InitDelegate onInitComplete, string appId, HideUnityDelegate hideUnityDelegate) {
		IsInitialized = true;
	}
}
