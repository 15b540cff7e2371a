// Cascading province / city lists: Area.aspx answers "id|name,id|name,...".
function XmlCityPost(p) {
    var c = document.getElementById("ddlCity");
    if (!c) return;
    var v = c.value;
    c.options.length = 0;
    c.options.add(new Option("请选择城市", "0"));
    if (p.value == "" || p.value == "0") return;
    var x = new XMLHttpRequest();
    x.open("GET", "/Area.aspx?provinceid=" + encodeURIComponent(p.value), false);
    x.send(null);
    if (x.status != 200 || x.responseText == "") return;
    var items = x.responseText.split(",");
    for (var i = 0; i < items.length; i++) {
        var s = items[i].split("|");
        c.options.add(new Option(s[1], s[0], false, s[0] == v));
    }
}
// After a postback or on an edit page the province is chosen but the city list is empty: fill it.
window.addEventListener("load", function () {
    var p = document.getElementById("ddlProvince");
    if (p && p.value != "" && p.value != "0") XmlCityPost(p);
});
