using Google2u;

/// <summary>
/// 商品が選ばれた
/// </summary>
public delegate void ProductDelegate( ProductsRow product );

/// <summary>
/// テーブルの商品が取られた
/// </summary>
public delegate void ProductItemDelegate( int areaIndex, ProductsRow product );

/// <summary>
/// ダイヤが選ばれた
/// </summary>
public delegate void DiaItemDelegate( DiasRow dia );

/// <summary>
/// お客が選ばれた
/// </summary>
public delegate void CustomerDelegate( CustomersRow customer );

/// <summary>
/// イラストが選ばれた
/// </summary>
public delegate void IllustSelectedDelegate( IllustsRow illust );

/// <summary>
/// チャットの行が選ばれた
/// </summary>
public delegate void LinesDelegate( LinesRow line );
