-- A small seed: one company, three users, a few items a game, one open period a game.
INSERT INTO coinfo VALUES ('A1', '测试公司', 'HKD', '欢迎光临', 2,
  '<p>特码规则：每期开出7个号码。</p>', '<p>3D规则：每期开出3个数字。</p>', '<p>排列3规则：每期开出3个数字。</p>');

INSERT INTO systemusers VALUES
  ('test01', '123456', 'A1', 'D', 'TmTypePl,TmTypePla', 10000, 0, 10, 20, 30, 40, '1', '1', '1'),
  ('test02', '123456', 'A1', 'D', 'TmTypePl,TmTypePla', 10000, 0, 10, 20, 30, 40, '1', '0', '1'),
  ('test03', '123456', 'A1', 'D', 'TmTypePl,TmTypePla', 10000, 0, 10, 20, 30, 40, '1', '1', '1');

-- TM class 01: numbers 01…49 on type 0101; item 01 lowers its odds by 0.5 for every 100 staked.
INSERT INTO v_tmtype (cono, tmClassId, tmClassName, TmTypeId, TmTypeName, TmTypeValue, TmTypeCaption, TmTypePl, TmTypePla, TmTypeMaxJe)
  WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 49)
  SELECT 'A1', '01', '特码', '0101', CONCAT('特码', LPAD(i, 2, '0')), LPAD(i, 2, '0'), LPAD(i, 2, '0'), 42, 41, 500 FROM n;
UPDATE v_tmtype SET TmTypeAutoJe = 100, TmTypeAutoPl = 0.5 WHERE TmTypeCaption = '01';
INSERT INTO v_tmtype (cono, tmClassId, tmClassName, TmTypeId, TmTypeName, TmTypeValue, TmTypeCaption, TmTypePl, TmTypePla, TmTypeMaxJe) VALUES
  ('A1', '61', '连码', '6101', '四全中', '4', '四全中', 5000, 4900, 500),
  ('A1', '61', '连码', '6102', '五中五', '5', '五中五', 20000, 19000, 500),
  ('A1', '61', '连码', '6103', '六中六', '6', '六中六', 50000, 49000, 500),
  ('A1', '61', '连码', '6104', '七中七', '7', '七中七', 90000, 89000, 500),
  ('A1', '61', '连码', '6105', '八中八', '8', '八中八', 150000, 149000, 500),
  ('A1', '61', '连码', '6107', '特串', '19', '特串', 800, 790, 500),
  ('A1', '63', '复式组合', '6301', '复式组合', '3', '复式组合', 864, 860, 500);

INSERT INTO v_d3type (cono, tmClassId, tmClassName, TmTypeId, TmTypeName, TmTypeValue, TmTypeCaption, TmTypePl, TmTypePla, TmTypeMaxJe) VALUES
  ('A1', '11', '定位', '1101', '百位0', '0', '0', 9.5, 9.4, 500),
  ('A1', '11', '定位', '1101', '百位1', '1', '1', 9.5, 9.4, 500),
  ('A1', '11', '定位', '1101', '百位2', '2', '2', 9.5, 9.4, 500);
INSERT INTO v_p3type (cono, tmClassId, tmClassName, TmTypeId, TmTypeName, TmTypeValue, TmTypeCaption, TmTypePl, TmTypePla, TmTypeMaxJe) VALUES
  ('A1', '21', '定位', '2101', '首位0', '0', '0', 9.6, 9.5, 500),
  ('A1', '21', '定位', '2101', '首位1', '1', '1', 9.6, 9.5, 500),
  ('A1', '21', '定位', '2101', '首位2', '2', '2', 9.6, 9.5, 500);

-- One period a game, open until a day from now (UTC+8), with its balls drawn.
INSERT INTO tmNoWin (tmwinno, tmwindate, tmwinName, tmwinstart, tmwinend, CoNo, TmZma, TmZmb, TmZmc, TmZmd, TmZme, TmZmf, TmZm)
  VALUES ('2026120', UTC_TIMESTAMP() + INTERVAL 32 HOUR, '2026120', UTC_TIMESTAMP(), UTC_TIMESTAMP() + INTERVAL 32 HOUR, 'A1', '03', '11', '25', '32', '40', '47', '08');
INSERT INTO D3NoWin (tmwinno, tmwindate, tmwinName, tmwinstart, tmwinend, CoNo, TmZma, TmZmb, TmZmc)
  VALUES ('2026340', UTC_TIMESTAMP() + INTERVAL 32 HOUR, '2026340', UTC_TIMESTAMP(), UTC_TIMESTAMP() + INTERVAL 32 HOUR, 'A1', '1', '5', '9');
INSERT INTO p3NoWin (tmwinno, tmwindate, tmwinName, tmwinstart, tmwinend, CoNo, TmZma, TmZmb, TmZmc)
  VALUES ('2026341', UTC_TIMESTAMP() + INTERVAL 32 HOUR, '2026341', UTC_TIMESTAMP(), UTC_TIMESTAMP() + INTERVAL 32 HOUR, 'A1', '2', '6', '0');
