<?php
// Stand-in for the shop's stock API (eshop_admin/stockapi.php), which can't be had here: RETURN puts
// a returned rental's quantity back into its product's stock, in the data of shop.php, and replies
// with the new stock count.
require __DIR__ . '/shop.php';

$request = read_request();
$db = load_data();
if ((string) $request->action !== 'RETURN') {
    exit('Unknown action');
}
foreach ($db['products'] as &$product) {
    if ($product['model'] === (string) $request->products_model) {
        $product['stock'] += (int) $request->quantity;
        save_data($db);
        exit((string) $product['stock']);
    }
}
echo 'No product ' . $request->products_model;
