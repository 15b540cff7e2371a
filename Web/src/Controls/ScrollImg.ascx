<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="ScrollImg.ascx.cs" Inherits="Web.Controls.ScrollImg" %>
<script type="text/javascript">
function DrawImage2(img, width, height) {
    var w = img.naturalWidth || img.width, h = img.naturalHeight || img.height;
    if (w > 0 && h > 0) {
        var r = Math.min(width / w, height / h, 1);
        img.width = Math.round(w * r);
        img.height = Math.round(h * r);
    }
}
</script>
<div>
    <h3>教员风采</h3>
    <asp:Literal ID="ltScrollImgList" runat="server"></asp:Literal>
</div>
