/*
 * On Awake, registers the properties customizer first and then loads the properties and sends them
 * to native code.
 */
using UnityEngine;

using Gree.Unity;

public class RenderLoop : MonoBehaviour
{
	private eNavScreen navScreen;

	private void InitializeWithConfiguration(bool initSuccess)
	{
	}

	private void Awake()
	{
		OFPropertiesCustomization.InitializePropertiesSystem();
		UnityToNativeProperties.LoadAndSendPropertiesToNative(null);
	}
}
