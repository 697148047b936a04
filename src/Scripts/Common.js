function ToUpper(e) {
    var c = String.fromCharCode(e.which || e.keyCode);
    if (c >= 'a' && c <= 'z') {
        var t = e.target, i = t.selectionStart;
        t.value = t.value.substring(0, i) + c.toUpperCase() + t.value.substring(t.selectionEnd);
        t.selectionStart = t.selectionEnd = i + 1;
        e.preventDefault();
    }
}

function Text_NumAlphaKeyPress(e) {
    var i = e.which || e.keyCode;
    return i < 32 || /[A-Za-z0-9]/.test(String.fromCharCode(i));
}
