-- advAboUsu: the default ledger accounts of the 2024 fiscal year, one row.
CREATE TABLE [dbo].[2024cueconta] (
    [irpf] nvarchar(255) NULL,
    [iva] nvarchar(255) NULL,
    [provsupl] nvarchar(255) NULL,
    [derechos] nvarchar(255) NULL,
    [contprsu] nvarchar(255) NULL,
    [contvar1] nvarchar(255) NULL,
    [contvar2] nvarchar(255) NULL,
    [contfact] nvarchar(255) NULL,
    [Articulos] nvarchar(255) NULL,
    [Impagados] nvarchar(255) NULL,
    [frgasto] nvarchar(255) NULL,
    [frarticulo] nvarchar(255) NULL,
    [friva] nvarchar(255) NULL,
    [frproveedor] nvarchar(255) NULL,
    [frpago] nvarchar(255) NULL
)
GO
INSERT INTO [2024cueconta] ([iva], [derechos], [contfact]) VALUES (N'47700021', N'70500000', N'43000000')
GO
