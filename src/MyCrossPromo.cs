/*
 * Shows a downloaded promo image as a button that opens a downloaded address. Start keeps the root
 * alive across scenes, hides the image and launches two downloads: the descriptor text replaces
 * id, and the image texture goes onto the RawImage. The image appears only if no download has
 * cleared AdShown by the time Imag checks it. Clicking calls play, which opens id with
 * Application.OpenURL.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class MyCrossPromo : MonoBehaviour
{
    public bool onetime;
    public UnityEngine.UI.Button bt;
    public UnityEngine.UI.RawImage img;
    string DescriptorUrl = "https://docs.google.com/uc?export=&id=YOUR_DESCRIPTOR_FILE_ID";
    string ImageUrl = "https://docs.google.com/uc?export=&id=YOUR_IMAGE_FILE_ID";
   string id = "com.example.promoapp";

    public bool AdShown;
    public bool LogOn;

    public void Reactive()
    {
        img.enabled = true;
        bt.enabled = true;
    }
    void Start()
    {
        // onetime stops a second setup, which would register another click listener.
        if (onetime) return;
        DontDestroyOnLoad(transform.root);
        img = GetComponent<RawImage>();
        bt = GetComponent<Button>();
        img.enabled = false;
        AdShown = true;
		StartCoroutine(DownloadJsonDescriptor());
		StartCoroutine(DownloadImage());
        transform.root.GetComponent<Canvas>().sortingOrder = 10;
        bt.onClick.AddListener(() =>
        {
            play();
        });
        onetime = true;
    }

	private IEnumerator DownloadJsonDescriptor()
	{
		// AdShown starts true, and the error path of either download sets it false, which keeps
		// the image hidden in Imag.
		AdShown = true;
		WWW www = new WWW(DescriptorUrl);
		yield return www;
		if (www.error != null)
		{
            AdShown =false;
			Debug.LogError("CrossPromo: WWW error: "+www.error);
		}else{
			if(LogOn)Debug.Log("CrossPromo: Descriptor downloaded");
		
		string txt = System.Text.Encoding.UTF8.GetString(www.bytes, 0, www.bytes.Length);
		
		yield return StartCoroutine(HandleResponse(txt));
		}
	}
	private IEnumerator HandleResponse(string responseJson) 
	{
        // The raw response text, untrimmed, becomes the address that play opens.
        id = responseJson;
        Debug.Log(responseJson);
		yield return new WaitForEndOfFrame ();
	}
	private IEnumerator DownloadImage()
	{
		WWW www = new WWW(ImageUrl);
		yield return www;
		if (www.error != null)
		{
            AdShown = false;
			Debug.LogError("Cross Image: WWW error: "+www.error);
		}else{
			if(LogOn)Debug.Log("Cross Image: Descriptor downloaded");
			yield return StartCoroutine(Imag(www.texture));
		}
	}
    public IEnumerator Imag(Texture texture)
    {

		img.texture = texture;
        yield return new WaitForEndOfFrame();
        if (AdShown)
        {
            bt.gameObject.SetActive(true);
            img.enabled = true;
        }
	}

    public void play()
    {

        string url;
        url = "" + id;
        Application.OpenURL(url);
    }

	// Update is called once per frame
	void Update () {
	
	}
}
