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
// 鼠标停在 a.preview 上时，在指针旁显示其 href 的大图，离开即隐藏
function previewLink(el) {
    while (el && el.tagName != "A") el = el.parentNode;
    return el && /(^|\s)preview(\s|$)/.test(el.className) && el.getAttribute("href") ? el : null;
}
document.addEventListener("mouseover", function (e) {
    var a = previewLink(e.target), box = document.getElementById("preview");
    if (!a) return;
    if (!box) {
        box = document.createElement("img");
        box.id = "preview";
        box.style.cssText = "position:absolute;z-index:999;max-width:400px;border:1px solid #ccc;background:#fff";
        document.body.appendChild(box);
    }
    box.src = a.getAttribute("href");
    box.style.display = "block";
});
document.addEventListener("mousemove", function (e) {
    var box = document.getElementById("preview");
    if (box) { box.style.left = e.pageX + 15 + "px"; box.style.top = e.pageY + 15 + "px"; }
});
document.addEventListener("mouseout", function (e) {
    var a = previewLink(e.target), box = document.getElementById("preview");
    if (a && box && !a.contains(e.relatedTarget)) box.style.display = "none";
});
