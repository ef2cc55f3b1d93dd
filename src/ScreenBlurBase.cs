/*
 * Captures one frame from sourceCamera into a small texture shown on the attached UITexture, then
 * blurs it in place over ten frames. Subclasses can adjust the camera around the capture through
 * InitCamera and UnsetCamera. They can also override DoAtEnd, which by default sends a message to
 * a target object. Each enable frees the previous result and starts again.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(UITexture))]
public class ScreenBlurBase : MonoBehaviour {

	private UITexture uiTexture;
	public Camera sourceCamera;

	public GameObject AtEndTargetObject;
	public string AtEndTargetMessage;

	void Awake() {
		uiTexture = GetComponent<UITexture>();
	}

	void OnEnable () {
		// Frees the texture from the previous enable before a new capture replaces it.
		Destroy(uiTexture.mainTexture);
		uiTexture.mainTexture = null;
		StartCoroutine(blurEffect());
	}
		
	public Texture GetBlurredTexture() {
		return uiTexture.mainTexture;
	}

	protected virtual void InitCamera() {
	}
	
	protected virtual void UnsetCamera() {
	}

	protected virtual void DoAtEnd() {
		if (AtEndTargetObject != null && !string.IsNullOrEmpty(AtEndTargetMessage)) {
			AtEndTargetObject.SendMessage(AtEndTargetMessage, SendMessageOptions.DontRequireReceiver);
		}
	}

	IEnumerator blurEffect() {
		float start = Time.realtimeSinceStartup;
		// Integer math: a 1920-pixel-wide screen gives 1920/16*2 = 240 pixels.
		int width = Screen.width / 16 * 2;
		int heigt = Screen.height / 16 * 2;
		RenderTexture rd = new RenderTexture(width, heigt, 24);
		Texture2D captured = new Texture2D(width,heigt,TextureFormat.RGB24,false);
		captured.filterMode = FilterMode.Trilinear;
		
		InitCamera();
		
		sourceCamera.targetTexture = rd;
		sourceCamera.Render();
		RenderTexture.active = rd;
		captured.ReadPixels(new Rect(0,0,width,heigt),0,0);
		captured.Apply();

		// The camera and the active target are cleared before rd is destroyed.
		sourceCamera.targetTexture = null;
		RenderTexture.active = null;
		DestroyImmediate(rd);
		
		UnsetCamera();
		uiTexture.mainTexture = captured;
		Color32[] colors =  captured.GetPixels32();

		int pos = 0;
		int times = 0;
		while (times <10) {
			pos = 0;
			// Border rows and columns are skipped because each pixel reads its four neighbours.
			// Updates are in place, so later pixels use already-blurred ones; the weights
			// 2+1+1+1+1 sum to 6.
			for (int y =1; y < heigt-1; y++) {
				pos += width;
				for (int x = pos+1; x<pos+width-1; x++) {
						int r = (colors[x].r * 2 + colors[x+1].r + colors[x-1].r + colors[x+width].r + colors[x-width].r);
						int g = (colors[x].g * 2 + colors[x+1].g + colors[x-1].g + colors[x+width].g + colors[x-width].g);
						int b = (colors[x].b * 2 + colors[x+1].b + colors[x-1].b + colors[x+width].b + colors[x-width].b);
						//separated and stored
						colors[x] = new Color32((byte)(r/6),(byte)(g/6),(byte)(b/6),1);
				}
			}
			captured.SetPixels32(colors);
			captured.Apply();
			// Spreads the ten passes over ten frames.
			yield return null;
			times++;
		}
		DoAtEnd();
	}
}
