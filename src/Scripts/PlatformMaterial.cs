/*
 * Builds a renderer's material from a template and a texture loaded from Resources by name, and
 * rescales objects whose name contains "Axe". Each property setter reruns UpdateRenderer only when
 * its value changes. Awake records the base scale, builds once and rebuilds on every game view
 * preset change; the static helpers rebuild a renderer that has this component and ignore one
 * without it.
 */
using UnityEngine;

public class PlatformMaterial : MonoBehaviour {

	// -- Reference to the material instance that we use...
    [SerializeField] public Material _materialTemplate;
	[SerializeField] string _lowResTexture;
	[SerializeField] string _hiResTexture;
	[SerializeField] int _lowResPlayers = 64;

	private Material _mat;
	/// <summary>
	/// Captured in Awake so repeated rebuilds scale from the original size instead of compounding.
	/// </summary>
	private Vector3 _baseScale;



    public Material materialTemplate {
        set {
            if (_materialTemplate != value) {
                _materialTemplate = value;
				UpdateRenderer();
			}
		}
	}
	public string lowResTexture {
        set {
            if (_lowResTexture != value) {
                _lowResTexture = value;
				UpdateRenderer();
			}
		}
	}
	public string hiResTexture {
        set {
            if (_hiResTexture != value) {
                _hiResTexture = value;
				UpdateRenderer();
			}
		}
	}
	public int lowResPlayers {
        set {
            if (_lowResPlayers != value) {
                _lowResPlayers = value;
				UpdateRenderer();
			}
		}
	}

	public void UpdateRenderer() {
		if (_materialTemplate == null) {
            Debug.LogError("No material template");
            return;
        }
		
        // The cached copy is created once; later calls only copy the template's shader onto it.
        if (_mat == null)
            _mat = new Material(_materialTemplate);
        else
            _mat.shader = _materialTemplate.shader;

		// An empty texture name gives the renderer a fresh template copy; otherwise the named
		// texture goes on the cached material.
		if (_lowResTexture == null || _lowResTexture == "")
		{
			GetComponent<Renderer>().material = new Material (_materialTemplate);
		}
		else
		{
            _mat.SetTexture("_MainTex", (Texture2D)Resources.Load(_lowResTexture));
			GetComponent<Renderer>().material = _mat;

		}

		var scale = Vector3.one;
		if (name.Contains("Axe")) {
			// Example: with 128 players the scale is 2 and y becomes 50 + 15 × 1.5 = 72.5; with
			// the default 64 it is 1 and y is 57.5.
			float scalyScale = _lowResPlayers/64.0f;
			scale = new Vector3(_lowResPlayers/64.0f, _lowResPlayers/64.0f, 1.0f);

			float verticalOffset = .5f;
			transform.position = new Vector3(transform.position.x, 50+(15*(scalyScale-verticalOffset)), transform.position.z);
		}
        // The factor is the product of both axes: 128 gives 2 × 2 = 4 times the base scale, and
        // objects without "Axe" keep the base scale.
        transform.localScale = _baseScale * (scale.x * scale.y);
	}

	// -- A background or decal renderer takes the platform's material when it has one
	public static void SetBackground(Renderer __renderer) {
		UpdatePlatformRenderer(__renderer);
	}

	public static void SetDecals(Renderer __renderer) {
		UpdatePlatformRenderer(__renderer);
	}

	private static void UpdatePlatformRenderer(Renderer __renderer) {
		PlatformMaterial __platformMaterial = __renderer.GetComponent<PlatformMaterial>();
		if (__platformMaterial != null) __platformMaterial.UpdateRenderer();
	}

	public void OnGameViewPresetChanged(int __width, int __height) {
		UpdateRenderer();
    }

	protected void Awake () {
        _baseScale = transform.localScale;
        UpdateRenderer();
        GameViewPreset.instance.PresetChanged += delegate(GameViewPreset __sender, int __width, int __height) {
            OnGameViewPresetChanged(__width, __height);
        };
	}
}
