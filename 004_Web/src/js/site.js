// 选项卡：name+i 为标签，con_name_i 为内容
function setTab(name, cursel, n) {
    for (var i = 1; i <= n; i++) {
        var menu = document.getElementById(name + i);
        var con = document.getElementById("con_" + name + "_" + i);
        if (menu) menu.className = i == cursel ? "hover1" : "";
        if (con) con.style.display = i == cursel ? "block" : "none";
    }
}
// 点击图片打开展商页
function myClick(url) {
    window.open(url);
}
// 图片按比例缩到 w x h 以内
function DrawImage(img, w, h) {
    var image = new Image();
    image.src = img.src;
    if (image.width > 0 && image.height > 0) {
        var r = Math.min(w / image.width, h / image.height, 1);
        img.width = image.width * r;
        img.height = image.height * r;
    }
}
