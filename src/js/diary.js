// 要事日记的明细行：“增加一行”在表尾加一行空白行，“删除这行”删去所在的行（只剩一行时清空它）。
function addrow(tableId) {
    var table = document.getElementById(tableId);
    var row = table.rows[1].cloneNode(true);
    var fields = row.querySelectorAll('input[type=text], textarea, select');
    for (var i = 0; i < fields.length; i++) {
        if (fields[i].tagName == 'SELECT') { fields[i].selectedIndex = 0; } else { fields[i].value = ''; }
    }
    table.tBodies[0].appendChild(row);
}

function delrow(button) {
    var row = button.parentNode.parentNode;
    var table = row.parentNode;
    if (table.rows.length > 2) { table.removeChild(row); }
    else { var fields = row.querySelectorAll('input[type=text], textarea'); for (var i = 0; i < fields.length; i++) { fields[i].value = ''; } }
}

function delrowcpcs(button) { delrow(button); }
function delrowlsldqs(button) { delrow(button); }
function delrowqjwc(button) { delrow(button); }

document.addEventListener('click', function (e) {
    var m = /^addrow(\w+)$/.exec(e.target.id || '');
    if (m) { addrow('table' + m[1]); }
});
