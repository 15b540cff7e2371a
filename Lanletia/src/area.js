// Cascading province / city / county lists: Area.aspx answers "id|name,id|name,...".
function XmlAreaFill(url, sel, first) {
    var v = sel.value;
    sel.options.length = 0;
    sel.options.add(new Option(first, "0"));
    var x = new XMLHttpRequest();
    x.open("GET", url, false);
    x.send(null);
    if (x.status != 200 || x.responseText == "") return;
    var items = x.responseText.split(",");
    for (var i = 0; i < items.length; i++) {
        var p = items[i].split("|");
        sel.options.add(new Option(p[1], p[0], false, p[0] == v));
    }
}
function XmlCityPost(p) {
    var c = document.getElementById("ddlCity");
    if (c) XmlAreaFill("/Area.aspx?provinceid=" + encodeURIComponent(p.value), c, "请选择城市");
    var d = document.getElementById("ddlCounty");
    if (d) { d.options.length = 0; d.options.add(new Option("请选择区县", "0")); }
}
function XmlCountyPost(c) {
    var d = document.getElementById("ddlCounty");
    if (d) XmlAreaFill("/Area.aspx?cityid=" + encodeURIComponent(c.value), d, "请选择区县");
}
// After a postback or on an edit page the province is chosen but the city list is empty: fill it.
window.addEventListener("load", function () {
    var p = document.getElementById("ddlProvince");
    if (p && p.value != "" && p.value != "0") XmlCityPost(p);
});
