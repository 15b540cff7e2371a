function memberGet(url, done) {
    var xhr = new XMLHttpRequest();
    xhr.open("GET", url + (url.indexOf("?") < 0 ? "?" : "&") + "t=" + new Date().getTime(), true);
    xhr.onreadystatechange = function () {
        if (xhr.readyState == 4) {
            done(xhr.status == 200 ? xhr.responseText.replace(/^\s+|\s+$/g, "") : "操作失败");
        }
    };
    xhr.send(null);
}

function memberShowWin(type, url, title, width, height) {
    closeWin();
    var win = document.createElement("div");
    win.id = "memberWin";
    win.style.cssText = "position:fixed;top:80px;left:50%;margin-left:-" + (width / 2) + "px;width:" + width + "px;background:#fff;border:1px solid #999;padding:8px;z-index:1000;";
    document.body.appendChild(win);
    memberGet(url, function (text) { win.innerHTML = text; });
}

function closeWin() {
    var win = document.getElementById("memberWin");
    if (win) win.parentNode.removeChild(win);
}

function memberRemove(id) {
    var el = document.getElementById(id);
    if (el) el.parentNode.removeChild(el);
}

var OrderApplication = {
    showWin: memberShowWin,
    cancel: function (id) {
        if (!confirm("确定撤销此申请吗？")) return;
        memberGet("/Ajax/Member/StudentOrderApplicationCancel.aspx?ID=" + encodeURIComponent(id), function (text) {
            if (text == "撤消") {
                document.getElementById("ApplicationState_ID_" + id).innerHTML = "已撤消";
                memberRemove("ApplicationState_cancel_ID_" + id);
            } else {
                alert(text);
            }
        });
    }
};

var SMember_MyOrders = {
    showWin: memberShowWin,
    Agree: function (orderID, applicationID) {
        if (!confirm("确定同意此教员的申请吗？")) return;
        SMember_MyOrders.AgreeOrRefuse("Agree", orderID, applicationID);
    },
    Refuse: function (orderID, applicationID) {
        if (!confirm("确定拒绝此教员的申请吗？")) return;
        SMember_MyOrders.AgreeOrRefuse("Refuse", orderID, applicationID);
    },
    AgreeOrRefuse: function (flag, orderID, applicationID) {
        memberGet("/Ajax/SMember/ApplicationAgreeOrRefuse.aspx?Flag=" + flag + "&OrderID=" + encodeURIComponent(orderID) + "&studentOrderApplicationID=" + encodeURIComponent(applicationID), function (text) {
            if (text == "OK") {
                location.reload();
            } else {
                alert(text);
            }
        });
    },
    Refresh: function (orderID) {
        memberGet("/Ajax/SMember/MyOrdersRefresh.aspx?orderID=" + encodeURIComponent(orderID), function (text) {
            alert(text == "OK" ? "刷新成功" : text);
        });
    },
    Cancel: function (orderID) {
        if (!confirm("确定撤销此订单吗？")) return;
        memberGet("/Ajax/SMember/MyOrdersCancel.aspx?OrderID=" + encodeURIComponent(orderID), function (text) {
            if (text == "撤消") {
                document.getElementById("MyOrders_" + orderID).innerHTML = "已撤消";
                memberRemove("DoMyOrders_" + orderID);
                memberRemove("DoMyOrders_Refresh_" + orderID);
            } else {
                alert(text);
            }
        });
    }
};

var Message = {
    Del: function (id) {
        if (!confirm("确定删除此站内信吗？")) return;
        memberGet("/Ajax/MessageDel.aspx?ID=" + encodeURIComponent(id), function (text) {
            if (text == "OK") {
                memberRemove("Message_ID_" + id);
            } else {
                alert("删除失败");
            }
        });
    }
};

var Collection = {
    Del: function (id) {
        if (!confirm("确定删除此收藏吗？")) return;
        memberGet("/Ajax/DoCollection.aspx?DelID=" + encodeURIComponent(id), function (text) {
            if (text == "OK") {
                memberRemove("Collection_ID_" + id);
            } else {
                alert("删除失败");
            }
        });
    }
};
