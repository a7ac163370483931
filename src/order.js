// The slip pages' script: stake keys, the total, and WagerTxt (tmClassId,TmTypeId,content,amount|...).
function MoneyKey(e) {
    var k = e.which || e.keyCode;
    return k < 32 || (k >= 48 && k <= 57);
}

function Chip_Boxes() {
    return document.getElementById('TabChip').getElementsByTagName('input');
}

function Sum_Money() {
    var s = 0, b = Chip_Boxes();
    for (var i = 0; i < b.length; i++) {
        s += parseInt(b[i].value, 10) || 0;
    }
    document.getElementById('SumMoney').innerHTML = s;
    return true;
}

// A box carries "tmClassId,TmTypeId,caption" in its chip attribute; on FT_order_9z vChip gives
// "tmClassId,TmTypeId" and the row's numbers stand in lab<n>. Rows without an amount are left out.
function Wager_Fill(vChip) {
    var w = [], b = Chip_Boxes();
    for (var i = 0; i < b.length; i++) {
        if (b[i].value == '') {
            continue;
        }
        var c = b[i].getAttribute('chip') || vChip + ',' + document.getElementById('lab' + b[i].id.substring(3)).textContent;
        w.push(c + ',' + b[i].value);
    }
    document.getElementById('WagerTxt').value = w.join('|');
    return true;
}
