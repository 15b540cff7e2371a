// Search inputs of Controls/Head.ascx: pop-up lists from /Ajax/Select.aspx
function ShowSelect(flag, div) {
    var d = document.getElementById(div);
    var x = new XMLHttpRequest();
    x.open('GET', '/Ajax/Select.aspx?Flag=' + encodeURIComponent(flag) + '&t=' + new Date().getTime(), true);
    x.onreadystatechange = function () {
        if (x.readyState == 4 && x.status == 200) {
            d.innerHTML = x.responseText + '<p><a href="javascript:HideSelect(\'' + div + '\');">[关闭]</a></p>';
            d.style.display = 'block';
        }
    };
    x.send(null);
}

function HideSelect(div) {
    document.getElementById(div).style.display = 'none';
}

function SetReturnValue(id, div, value) {
    document.getElementById(id).value = value;
    HideSelect(div);
}
