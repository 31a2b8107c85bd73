/*
 * Singleton that opens configured URLs when UI handlers are clicked. Most handlers return early
 * when the page's absolute URL contains certain host strings. Start stores the page URL and hides
 * every logo object when the page is on one of those hosts.
 */
using UnityEngine;

public class LinkManager : BMBSingleton<LinkManager> {

    public string MoreGamesURL;
    public string PreloaderURL;
    public string LogoURL;
    public string LoadingScreenURL;
    public string FaceBookURL;
    public string TwitterURL;
    public string Y8URL;
    public string BallerArcadeURL;
    public string androidStoreLink;
    public string iosStoreLink;
    public string WebLink;

    public string currentURL;

    public GameObject[] BratalinLogos;


	// Use this for initialization
	void Start ()
	{
        // currentURL is only stored here, and the click handlers read Application.absoluteURL
        // again each time.
        currentURL = Application.absoluteURL;

        // Contains matches the literal text, so the http and https forms of the host are checked
        // separately.
        if (Application.absoluteURL.Contains("http://www.flashgamelicense.com") || Application.absoluteURL.Contains("https://www.flashgamelicense.com"))
        {
            foreach (var item in BratalinLogos)
            {
                item.SetActive(false);
            }
        }

    }

    public void ClickedLoadingScreen()
    {
        // Only the first host string suppresses this link; the other host still opens it, unlike
        // the logo, preloader and social links.
        if (Application.absoluteURL.Contains("bratalin.com"))
        {
            return;
        }
        Application.OpenURL(LoadingScreenURL);

    }

    public void ClickedMoreGames()
    {
        if (Application.absoluteURL.Contains("bratalin.com"))
        {
            return;
        }
        // This handler opens androidStoreLink, not MoreGamesURL.
        Application.OpenURL(androidStoreLink);
    }

    public void Preloader()
    {
        // Suppressed when the page URL contains any of the three host strings.
        if (Application.absoluteURL.Contains("bratalin.com") || Application.absoluteURL.Contains("https://www.flashgamelicense.com") || Application.absoluteURL.Contains("http://www.flashgamelicense.com"))
        {
            return;    
        }
        Application.OpenURL(PreloaderURL);
    }

    public void ClickedLogo()
    {
        if (Application.absoluteURL.Contains("bratalin.com") || Application.absoluteURL.Contains("https://www.flashgamelicense.com") || Application.absoluteURL.Contains("http://www.flashgamelicense.com"))
        {
            return;
        }
        Application.OpenURL(LogoURL);
    }

    public void ClickedFaceBook()
    {
        if (Application.absoluteURL.Contains("bratalin.com") || Application.absoluteURL.Contains("https://www.flashgamelicense.com") || Application.absoluteURL.Contains("http://www.flashgamelicense.com"))
        {
            return;
        }
        Application.OpenURL(FaceBookURL);
    }

    public void ClickedTwitter()
    {
        if (Application.absoluteURL.Contains("bratalin.com") || Application.absoluteURL.Contains("https://www.flashgamelicense.com") || Application.absoluteURL.Contains("http://www.flashgamelicense.com"))
        {
            return;
        }
        Application.OpenURL(TwitterURL);
    }

    /// <summary>
    /// Unlike the other handlers, this one has no host check and opens its URL on every page.
    /// </summary>
    public void Y8()
    {
        Application.OpenURL(Y8URL);
    }


}
