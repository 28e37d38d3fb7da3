-- advAboUsu: the predefined activities (icodactu = actuaci.codigo) linked to a predefined opportunity or product (icodopor).
CREATE TABLE [dbo].[BonosOporPredefActu] (
    [icodopor] int NOT NULL,
    [icodactu] int NOT NULL
)
GO
