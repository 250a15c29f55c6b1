/*
 * Fetches an XML app list when wifi is available. It fills LinkPageSub's parallel lists of list
 * images, Android links and popup images, and passes the entries marked for display to
 * LinkPageIcon. open() runs at Start and again from the home button. On regaining focus, the whole
 * object is hidden if wifi is unavailable.
 */
using UnityEngine;
using System.Collections;
using System.Xml;
using System.Collections.Generic;

public class LinkPageMain : MonoBehaviour
{
    List<string> iconImgs;
    public LinkPageIcon icon;
    public LinkPageSub subpage;
    string xmlURL = "https://www.ads.example/app_list/AdList.xml";
   
    
    XmlDocument xmlDoc;
    
  
    
    void Start(){
        open();
    }

    public void open(){
        if (WifiConnection.chk()){
            StartCoroutine("loadxml");
        }
    }
    void OnApplicationFocus(bool focusStatus) {
        if (focusStatus)
        {
            if (WifiConnection.chk()){
                gameObject.SetActive(true);
            }
            else{
                gameObject.SetActive(false);
            }

        }
    }
    IEnumerator loadxml(){
        WWW www = new WWW(xmlURL);
        yield return www;
        Debug.Log("Loaded following XML " + www.data );
        xmlDoc = new XmlDocument();
        // With no resolver, external entities and DTDs referenced by the document are not fetched
        // during parsing.
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(www.text.Trim());
        setURL();
    }
    void setURL()
    {
        iconImgs = new List<string>();
        subpage.resetList();
        // The second top-level node is used as the list root, so the first one is expected to be
        // the XML declaration.
        for (int i = 0; i < xmlDoc.ChildNodes[1].ChildNodes.Count; i++)
        {
            XmlNode eachList = xmlDoc.ChildNodes[1].ChildNodes[i];
            // Only entries whose iconview is Y or y join the rotating icons, but every entry goes
            // into the subpage lists, which keeps those lists index-aligned.
            if (eachList.SelectSingleNode("iconview").InnerText == "Y" || eachList.SelectSingleNode("iconview").InnerText == "y") {
                iconImgs.Add(eachList.SelectSingleNode("icon").InnerText);
            }
            subpage.listImgs.Add(eachList.SelectSingleNode("listImg").InnerText);
            subpage.links.Add(eachList.SelectSingleNode("link").SelectSingleNode("Android").InnerText);
            subpage.popupkeyImgs.Add(eachList.SelectSingleNode("popupImg").InnerText);

        }
        icon.open(iconImgs);
    }
    public void subOpen()
    {
        subpage.open();
    }
    public void subClose() {
    }
}
